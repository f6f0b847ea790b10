/*
 * Web-platform PlatformHelper that reaches the hosting page through Application.ExternalEval. Its
 * constructor injects script that loads jQuery if absent, then jQuery UI and a helper script, then
 * creates gatWebHelper and calls GameAdTradingDelayed. The user agent and page address are fetched
 * lazily. The first getter call spawns a WebHelperBrowserQuery object, which asks the page to
 * SendMessage the values back and copies them into static fields here once both arrive or a
 * one-second timeout passes. Until then the getters return empty strings.
 */
using UnityEngine;
using GameAdTrading.Logger;
using elblabs.Http;
using GameAdTrading.Utils;

namespace GameAdTrading.Utils {
	public class WebHelper : PlatformHelper 
	{			
		/// <summary>
		/// Static, so values stored by the browser query are shared by every WebHelper instance.
		/// </summary>
		private static string userAgent = null;		
		private static string pageAddress = null;
		/// <summary>
		/// Both flags gate StartBrowserQuery: Started blocks a second query while one is waiting,
		/// and Done, set by the query on success or timeout, blocks any later one.
		/// </summary>
		internal static bool BrowserQueryDone = false;
		internal static bool BrowserQueryStarted = false;
				
		public WebHelper(int gameID, string gameKey){
			// GameAdTradingDelayed starts as a no-op so the load callbacks can always call it; a
			// browser query that runs before loading finishes replaces it so its values are sent
			// once gatWebHelper exists. Script caching is switched on around the getScript calls
			// and then back off.
			Application.ExternalEval("gatWebHelper = null;\n"+
	                "GameAdTradingDelayed = function() {};" +
	        		"if (typeof(jQuery) === 'undefined') {\n" + 
					"	var s = document.createElement('script');\n" +
					"	s.type = 'text/javascript';\n" +
					"	s.src = '" + Config.jsJQueryUrl + "';\n" +
					"	s.onreadystatechange = s.onload = function() {\n" + 
	                "       jQuery.ajaxSetup({cache:true});\n" +
	                "       jQuery.getScript('" + Config.jsJQueryUIUrl + "', function(data, textStatus, jqxhr) {\n" +
					"		    if (typeof(GAT_WebHelper) === 'undefined') {\n" +
					"			    jQuery.getScript('" + Config.jsWebHelperUrl + "', function(data, textStatus, jqxhr) {\n" +
					"				    gatWebHelper = new GAT_WebHelper(" + gameID + ", '" + gameKey + "', '" + Application.srcValue + "');\n" + 
					"				    GameAdTradingDelayed();\n" +
					"			    });\n" +
					"			}\n" +
					"			else {\n" +
					"			    gatWebHelper = new GAT_WebHelper(" + gameID + ", '" + gameKey + "', '" + Application.srcValue + "');\n" + 
					"			    GameAdTradingDelayed();\n" +
					"			}\n" +
	                "           jQuery.ajaxSetup({cache:false});\n" +
					"		});\n" +
					"	}\n" +
					"	document.getElementsByTagName('head')[0].appendChild(s);\n" +
					"}\n" +
					"else {\n" +
	                "   jQuery.ajaxSetup({cache:true});\n" +
	                "   jQuery.getScript('" + Config.jsJQueryUIUrl + "', function(data, textStatus, jqxhr) {\n" +
					"	    jQuery.getScript('" + Config.jsWebHelperUrl + "', function(data, textStatus, jqxhr) {\n" +
					"		    gatWebHelper = new GAT_WebHelper(" + gameID + ", '" + gameKey + "', '" + Application.srcValue + "');\n" + 
					"		    GameAdTradingDelayed();\n" +
					"	    });\n" +
	                "       jQuery.ajaxSetup({cache:false});\n" +
					"	});\n" +
					"}");
	    }
		
		private static readonly float TIMEOUT = 1.0f;
		
		internal void StartBrowserQuery() {
			if (!BrowserQueryDone && !BrowserQueryStarted) {
				BrowserQueryStarted = true;
				
				// Start embeds this object's name in the page's SendMessage calls, so the replies
				// reach the query component by this name.
				GameObject go = new GameObject("GameAdTrading.Utils.WebHelperBrowserQuery", typeof(WebHelperBrowserQuery));
				var comp = go.GetComponent<WebHelperBrowserQuery>();
				comp.SetTimeout(TIMEOUT);
			}
		}
		
		public override byte[] GetMacAddress() 
		{
			return new byte[0];
		}
		
		public override string GetUserAgent() 
		{
			StartBrowserQuery();
			// Returns empty until a query has delivered a value; the first call only starts the
			// query, so callers see the agent on a later call.
			return userAgent != null ? userAgent : string.Empty;
		}
		
		internal void SetUserAgent(string val)
		{
			userAgent = val;
		}
		
		public override string GetPageAddress() 
		{
			StartBrowserQuery();
			return pageAddress != null ? pageAddress : string.Empty;
		}
		
		internal void SetPageAddress(string val)
		{
			pageAddress = val;
		}
		
		public override IDownloadClient GetDownloadClient(bool alternative)
		{
			if (alternative)
			{
				return new WWWDownloadClient(true);
			}
			return new HttpDownloadClient(false);
		}
	}
	
}


/// <summary>
/// Short-lived object: Start asks the page for its values, the page answers through SendMessage
/// into the setters below, and Update hands the values to WebHelper and destroys the object.
/// </summary>
class WebHelperBrowserQuery : MonoBehaviour {
	
	protected float startTime;
	
	
	protected string userAgent = null;
	protected string pageAddress = null;
	
	protected float timeout;
	
	/// <summary>
	/// Guards the two fields shared between the SendMessage setters and Update.
	/// </summary>
	protected object lockObject = new object();
	
	
	public void SetTimeout(float sec) {
		timeout = sec;
	}
	
	public void SetPageAddress(string val) {
		lock(lockObject) {
			pageAddress = val;
		}
	}
	
	public void SetUserAgent(string val) {
		lock(lockObject) {
			userAgent = val;
		}
	}
	
	[System.Reflection.ObfuscationAttribute(Exclude = true)]
	void Start() {
		// If gatWebHelper already exists the values are sent at once; otherwise
		// GameAdTradingDelayed is replaced so the helper's load callback sends them. The page
		// address is rebuilt from protocol, host and path, dropping the query string and hash.
		Application.ExternalEval(
		    "var userAgent = navigator.userAgent;" +
			"var newURL = window.location.protocol + \"//\" + window.location.host + window.location.pathname;" +
			"if (typeof(gatWebHelper) !== 'undefined' && gatWebHelper !== null) {" +
			"	gatWebHelper.getUnityObject().SendMessage('" + gameObject.name + "', 'SetPageAddress', newURL);" +
			"	gatWebHelper.getUnityObject().SendMessage('" + gameObject.name + "', 'SetUserAgent', userAgent);" +
			"}" +
			"else {" +
			"	GameAdTradingDelayed = function() {" +
			"		gatWebHelper.getUnityObject().SendMessage('" + gameObject.name + "', 'SetPageAddress', newURL);" +
			"		gatWebHelper.getUnityObject().SendMessage('" + gameObject.name + "', 'SetUserAgent', userAgent);" +
			"	};" +
			"}"
		);
		
		// Timeout counts from here in Time.time seconds; with TIMEOUT at 1.0, Update gives up once
		// Time.time exceeds this start by more than 1.0.
		startTime = Time.time;
	}
	
	[System.Reflection.ObfuscationAttribute(Exclude = true)]
	void Update() {
		lock(lockObject) {
			if (userAgent != null && pageAddress != null) {
				var helper = PlatformHelper.GetPlatformHelper() as WebHelper;
				helper.SetPageAddress(pageAddress);
				helper.SetUserAgent(userAgent);
				WebHelper.BrowserQueryDone = true;
				Destroy(gameObject);
			}
			
			// On timeout, whichever value did arrive is still passed on; the missing one stays
			// null in WebHelper, whose getter then returns empty, and Done is set so no new query
			// starts.
			if (Time.time > startTime + timeout) {
				var helper = PlatformHelper.GetPlatformHelper() as WebHelper;
				if (userAgent != null) {
					helper.SetUserAgent(userAgent);
				}
				if (pageAddress != null) {
					helper.SetPageAddress(pageAddress);
				}
				WebHelper.BrowserQueryDone = true;
				WebHelper.BrowserQueryStarted = false;
				Destroy(gameObject);
			}
		}
	}
}
