// Stand-in for the GameAdTrading ad SDK and the HTTP library it uses (elblabs.Http): only the
// members that AdSpaceGameComponent and WebHelper call. No campaign is fetched and no server is
// called; an advert space keeps the settings that its component hands it.
using UnityEngine;
using elblabs.Http;

namespace GameAdTrading
{
	public static class Config
	{
		public static string jsJQueryUrl = "js/jquery.min.js";
		public static string jsJQueryUIUrl = "js/jquery-ui.min.js";
		public static string jsWebHelperUrl = "js/gat-webhelper.js";
	}

	public class AdSpaceComponent : MonoBehaviour
	{
		public bool debugging;
		public int groupId;
		public bool initialize;
		public int adSpaceFormat;
		public bool allowAlphaTexture;
		public bool restartOnCampaignLimitsReached;
		public int adSpaceEnvironment;
		public bool updateAd;

		protected object adSpace;
	}

	public class AdSpaceGame
	{
		public enum AdSpaceUvSet
		{
			UV,
			UV2
		}

		public string ShaderPropertyTextureName { get; set; }
		public AdSpaceUvSet UvSet { get; set; }
		public Camera AdCamera { get; set; }

		public AdSpaceGame(string name, GameObject gameObject, bool clickable, bool debugging, uint groupId, bool initialize, int adSpaceFormat, bool allowAlphaTexture, bool restartOnCampaignLimitsReached, string shaderPropertyTextureName, Material advertisingMaterial, AdSpaceUvSet uvSet, int adSpaceEnvironment, bool updateAd)
		{
			ShaderPropertyTextureName = shaderPropertyTextureName;
			UvSet = uvSet;
		}
	}
}

namespace GameAdTrading.Logger
{
	/// <summary>
	/// WebHelper.cs imports this namespace; nothing that the project calls lives in it.
	/// </summary>
	public static class Log
	{
	}
}

namespace GameAdTrading.Utils
{
	/// <summary>
	/// The helper in use is the one constructed last.
	/// </summary>
	public abstract class PlatformHelper
	{
		private static PlatformHelper current;

		protected PlatformHelper()
		{
			current = this;
		}

		public static PlatformHelper GetPlatformHelper()
		{
			return current;
		}

		public abstract byte[] GetMacAddress();
		public abstract string GetUserAgent();
		public abstract string GetPageAddress();
		public abstract IDownloadClient GetDownloadClient(bool alternative);
	}

	public class WWWDownloadClient : IDownloadClient
	{
		public WWWDownloadClient(bool alternative)
		{
		}
	}
}

namespace elblabs.Http
{
	public interface IDownloadClient
	{
	}

	public class HttpDownloadClient : IDownloadClient
	{
		public HttpDownloadClient(bool alternative)
		{
		}
	}
}
