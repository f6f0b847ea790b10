using System.Reflection;
using GameAdTrading;
using GameAdTrading.Utils;
using elblabs.Http;
using UnityEngine;
using Xunit;

public class AdvertTests : SceneTest
{
	/// <summary>
	/// The query object is named after its full type name, which is how Find locates it.
	/// </summary>
	const string Query = "GameAdTrading.Utils.WebHelperBrowserQuery";

	/// <summary>
	/// A billboard whose second material is the advertising one, drawn by a submesh of triangles.
	/// </summary>
	static AdSpaceGameComponent Billboard(bool skinned)
	{
		GameObject gameObject = new GameObject("Billboard", skinned ? typeof(SkinnedMeshRenderer) : typeof(Renderer), typeof(AdSpaceGameComponent));
		gameObject.renderer.materials = new[] { new Material("Frame", "_MainTex"), new Material("Advert (Instance)", "_MainTex") };
		AdSpaceGameComponent component = gameObject.GetComponent<AdSpaceGameComponent>();
		component.advertisingMaterial = new Material("Advert", "_MainTex");
		if (skinned)
		{
			gameObject.GetComponent<SkinnedMeshRenderer>().sharedMesh = new Mesh();
		}
		else
		{
			gameObject.AddComponent<MeshFilter>().mesh = new Mesh();
		}
		return component;
	}

	/// <summary>
	/// Null when Awake rejected the setup and built no space.
	/// </summary>
	static AdSpaceGame SpaceOf(AdSpaceGameComponent component)
	{
		return (AdSpaceGame)typeof(AdSpaceComponent).GetField("adSpace", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(component);
	}

	[Fact]
	public void AdvertSpaceIsBuiltFromTheComponentAndTakesLaterSettings()
	{
		AdSpaceGameComponent component = Billboard(false);
		component.clickable = true;
		component.gameObject.AddComponent<Collider>();
		Camera inspectorCamera = new GameObject("Camera", typeof(Camera)).GetComponent<Camera>();
		component.AdCamera = inspectorCamera;
		component.UvSet = AdSpaceGame.AdSpaceUvSet.UV2;

		component.gameObject.SendMessage("Awake");

		AdSpaceGame space = SpaceOf(component);
		Assert.Empty(Debug.errors);
		Assert.Equal("_MainTex", space.ShaderPropertyTextureName);
		Assert.Equal(AdSpaceGame.AdSpaceUvSet.UV2, space.UvSet);
		Assert.Same(inspectorCamera, space.AdCamera);

		// Setters used after the build pass straight through to the existing space.
		Camera later = new GameObject("Later", typeof(Camera)).GetComponent<Camera>();
		component.ShaderPropertyTextureName = "_AdTex";
		component.UvSet = AdSpaceGame.AdSpaceUvSet.UV;
		component.AdCamera = later;
		Assert.Equal("_AdTex", space.ShaderPropertyTextureName);
		Assert.Equal(AdSpaceGame.AdSpaceUvSet.UV, space.UvSet);
		Assert.Same(later, space.AdCamera);
	}

	[Theory]
	[InlineData("shared mesh")]
	[InlineData("skinned")]
	public void AdvertSpaceFindsTheFiltersSharedMeshOrTheSkinnedMesh(string setup)
	{
		AdSpaceGameComponent component = Billboard(setup == "skinned");
		if (setup == "shared mesh")
		{
			MeshFilter filter = component.GetComponent<MeshFilter>();
			// The mesh is moved to sharedMesh with mesh cleared, so only sharedMesh can be found.
			filter.sharedMesh = filter.mesh;
			filter.mesh = null;
		}

		component.gameObject.SendMessage("Awake");

		Assert.Empty(Debug.errors);
		Assert.NotNull(SpaceOf(component));
	}

	[Theory]
	[InlineData("no mesh", new[] { "Invalid mesh" })]
	[InlineData("other material", new[] { "Material or ShaderProperty not found", "Invalid mesh" })]
	[InlineData("no texture property", new[] { "Material or ShaderProperty not found", "Invalid mesh" })]
	[InlineData("lines", new[] { "Mesh topology must be Triangles or Quads", "Invalid mesh" })]
	[InlineData("clickable without collider", new[] { "Billboard: Clickable AdSpaces require an active collider attached" })]
	public void InvalidAdvertSpaceLogsAndIsNotBuilt(string setup, string[] errors)
	{
		AdSpaceGameComponent component = Billboard(false);
		switch (setup)
		{
			case "no mesh": component.GetComponent<MeshFilter>().mesh = null; break;
			case "other material": component.advertisingMaterial = new Material("Poster", "_MainTex"); break;
			// The material has only "_MainTex".
			case "no texture property": component.ShaderPropertyTextureName = "_AdTex"; break;
			case "lines": component.GetComponent<MeshFilter>().mesh.SetIndices(new int[0], MeshTopology.Lines, 1); break;
			case "clickable without collider": component.clickable = true; break;
		}

		component.gameObject.SendMessage("Awake");

		Assert.Equal(errors, Debug.errors);
		Assert.Null(SpaceOf(component));
	}

	[Fact]
	public void WebHelperLoadsItsScriptAndTakesThePagesAnswer()
	{
		Application.srcValue = "game.unity3d";
		WebHelper helper = new WebHelper(7, "key");
		string loader = Assert.Single(Application.evaluatedScripts);
		Assert.Contains("new GAT_WebHelper(7, 'key', 'game.unity3d')", loader);
		Assert.Contains(Config.jsJQueryUrl, loader);
		Assert.Contains(Config.jsJQueryUIUrl, loader);
		Assert.Contains(Config.jsWebHelperUrl, loader);

		// Both stay empty until the query ends.
		Assert.Equal("", helper.GetUserAgent());
		Assert.Equal("", helper.GetPageAddress());
		GameObject query = Assert.Single(Object.FindObjectsOfType<GameObject>(), g => g.name == Query);
		// Start sends the page a script that calls back into the query object by its name.
		query.SendMessage("Start");
		Assert.Contains("SendMessage('" + Query + "', 'SetUserAgent', userAgent)", Application.evaluatedScripts[1]);
		query.SendMessage("SetPageAddress", "http://localhost/game.html");
		query.SendMessage("SetUserAgent", "Browser/1.0");
		// With both values in, this Update ends the query.
		query.SendMessage("Update");

		Assert.Equal("http://localhost/game.html", helper.GetPageAddress());
		Assert.Equal("Browser/1.0", helper.GetUserAgent());
		// A destroyed object compares false.
		Assert.False(query);
		Assert.Null(GameObject.Find(Query));
		Assert.IsType<WWWDownloadClient>(helper.GetDownloadClient(true));
		Assert.IsType<HttpDownloadClient>(helper.GetDownloadClient(false));
		Assert.Empty(helper.GetMacAddress());
	}

	[Fact]
	public void WebHelperQueryEndsAfterOneSecondKeepingWhatArrived()
	{
		WebHelper helper = new WebHelper(7, "key");
		// Asking before the answer returns "" and leaves the query running.
		helper.GetPageAddress();
		GameObject query = GameObject.Find(Query);
		query.SendMessage("Start");
		query.SendMessage("SetPageAddress", "http://localhost/game.html");

		Time.time = 1.0f;
		query.SendMessage("Update");
		Assert.True(query);
		// A value that has arrived stays hidden until the query ends.
		Assert.Equal("", helper.GetPageAddress());

		// Past one second the query gives up and keeps what arrived, while the missing user agent
		// stays "".
		Time.time = 1.1f;
		query.SendMessage("Update");
		Assert.False(query);
		Assert.Equal("http://localhost/game.html", helper.GetPageAddress());
		Assert.Equal("", helper.GetUserAgent());
		Assert.Null(GameObject.Find(Query));
	}
}
