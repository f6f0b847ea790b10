/*
 * Unity component that, on Awake, checks its mesh and looks for the advertising material, then
 * builds an AdSpaceGame from its own inspector fields and those inherited from AdSpaceComponent.
 * The texture property name, UV set and camera properties write through to that AdSpaceGame once
 * it exists, so later changes reach it. Before Awake, or after a failed validation, they only
 * change the serialized fields.
 */
using UnityEngine;
using GameAdTrading;

public class AdSpaceGameComponent : AdSpaceComponent {

	public bool clickable = false;
	public Material advertisingMaterial;
	
	[SerializeField]
	protected AdSpaceGame.AdSpaceUvSet uvSet;
	[SerializeField]
	protected Camera adCamera;
	[SerializeField]
	protected string shaderPropertyTextureName = "_MainTex";

	public string ShaderPropertyTextureName 
	{
		get 
		{
			return shaderPropertyTextureName;
		}
		set 
		{
			shaderPropertyTextureName = value;
			// adSpace stays null when Awake rejects the mesh or the collider, so in that case this
			// setter only stores the field.
			if (adSpace != null)
			{
				var ad = adSpace as AdSpaceGame;
				ad.ShaderPropertyTextureName = shaderPropertyTextureName;
			}
		}
	}
	
	public AdSpaceGame.AdSpaceUvSet UvSet 
	{
		get 
		{
			return uvSet;
		}
		set 
		{
			uvSet = value;
			if (adSpace != null)
			{
				var ad = adSpace as AdSpaceGame;
				ad.UvSet = uvSet;
			}
		}
	}

	public Camera AdCamera 
	{
		get 
		{
			return adCamera;
		}
		set 
		{
			adCamera = value;
			if (adSpace != null)
			{
				var ad = adSpace as AdSpaceGame;
				ad.AdCamera = adCamera;
			}
		}
	}

	public void Awake()
	{
		if (validateMesh())
		{
			// A clickable ad space without a collider aborts creation entirely, leaving adSpace
			// null.
			if (clickable && collider == null)
			{
				Debug.LogError(name + ": Clickable AdSpaces require an active collider attached");
			}
			else
			{
				adSpace = new AdSpaceGame(
					name, 
					gameObject, 
					clickable, 
					debugging,
					(uint)groupId,
					initialize,
					adSpaceFormat,
					allowAlphaTexture, 
					restartOnCampaignLimitsReached,
					shaderPropertyTextureName, 
					advertisingMaterial, 
					uvSet, 
					adSpaceEnvironment,
					updateAd
					);
				// The AdSpaceGame constructor takes no camera, so a camera set in the inspector is
				// pushed through the AdCamera setter once adSpace exists.
				if (adCamera != null)
				{
					AdCamera = adCamera;
				}
			}
		}
		else
		{
			Debug.LogError("Invalid mesh");
		}
	}

	/// <summary>
	/// Returns true only when a mesh is found, the first renderer material matching
	/// advertisingMaterial by name prefix has the texture property, and that material's submesh is
	/// made of triangles or quads.
	/// </summary>
	private bool validateMesh()
	{
		Mesh mesh = null;
		
		// A MeshFilter takes priority over a SkinnedMeshRenderer, and its mesh is tried before its
		// sharedMesh.
		MeshFilter meshFilter = gameObject.GetComponent<MeshFilter>();
		if (meshFilter != null)
		{
			mesh = meshFilter.mesh;
			if (mesh == null)
			{
				mesh = meshFilter.sharedMesh;
			}
		}
		else
		{
			SkinnedMeshRenderer skinnedMeshRenderer = gameObject.GetComponent<SkinnedMeshRenderer>();
			if (skinnedMeshRenderer != null) 
			{
				mesh = skinnedMeshRenderer.sharedMesh;
			}
		}
		
		bool isMeshValid = (mesh != null);
		if (isMeshValid)
		{
			bool foundMaterial = false;
			
			for (var i = 0; i < gameObject.renderer.materials.Length; i++)
			{
				var material = gameObject.renderer.materials[i];
				// Material index i doubles as the submesh index below, and the name is matched by
				// prefix, so a material whose name extends the advertising material's name also
				// counts.
				if (material.name.StartsWith(advertisingMaterial.name) && material.HasProperty(shaderPropertyTextureName))
				{
					if (mesh.GetTopology(i) != MeshTopology.Triangles && mesh.GetTopology(i) != MeshTopology.Quads)
					{
						isMeshValid = false;
						Debug.LogError("Mesh topology must be Triangles or Quads");
					}
					
					foundMaterial = true;
					// Only the first matching material is checked; later matches are ignored even
					// if their topology differs.
					break;
				}
			}
			
			if (!foundMaterial)
			{
				Debug.LogError("Material or ShaderProperty not found");
				isMeshValid = false;
			}
		}
		return isMeshValid;
	}
	
}
