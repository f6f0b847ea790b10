// Stand-in for Unity's engine (UnityEngine): meshes, materials and textures as plain data, drawn by
// nothing. A renderer's visibility is set by the host, as there is no camera to test it.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Renderer : Component
	{
		public Material[] materials = new Material[1];
		public bool isVisible;

		public Material material { get { return materials[0]; } set { materials[0] = value; } }
	}

	public class SkinnedMeshRenderer : Renderer
	{
		public Mesh sharedMesh;
	}

	public class MeshFilter : Component
	{
		public Mesh mesh;
		public Mesh sharedMesh;
	}

	public enum MeshTopology
	{
		Triangles,
		Quads,
		Lines
	}

	public class Mesh : Object
	{
		private readonly Dictionary<int, MeshTopology> topologies = new Dictionary<int, MeshTopology>();

		public void SetIndices(int[] indices, MeshTopology topology, int submesh)
		{
			topologies[submesh] = topology;
		}

		/// <summary>
		/// A submesh whose indices were never set holds triangles.
		/// </summary>
		public MeshTopology GetTopology(int submesh)
		{
			MeshTopology topology;
			return topologies.TryGetValue(submesh, out topology) ? topology : MeshTopology.Triangles;
		}
	}

	/// <summary>
	/// A material is its name and the property names of its shader.
	/// </summary>
	public class Material : Object
	{
		private readonly string[] properties;
		public Color color;

		public Material(string name, params string[] properties)
		{
			this.name = name;
			this.properties = properties;
		}

		public bool HasProperty(string propertyName)
		{
			return Array.IndexOf(properties, propertyName) >= 0;
		}
	}

	public class Texture : Object
	{
	}

	public class Texture2D : Texture
	{
	}

	public struct Color
	{
		public float r, g, b, a;
	}

	public struct Vector2
	{
		public float x, y;

		public static Vector2 zero { get { return new Vector2(); } }
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}
	}

	public struct Rect
	{
		public float x, y, width, height;

		public Rect(float x, float y, float width, float height)
		{
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}
	}
}
