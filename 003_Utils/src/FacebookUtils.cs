/*
 * Holds Json.NET types that map Facebook Graph API JSON field names onto properties. It also has a
 * helper that requests an app access token with the client-credentials grant. The helper returns
 * null when the credentials are missing or when any exception occurs, reporting the exception
 * through WebUtils.RaiseElmah first.
 */
using System;
using System.Collections.Generic;
using Facebook;
using Newtonsoft.Json;

namespace Utils
{
	public class FacebookPermissionJsonResult
	{
		[JsonProperty(PropertyName = "data")]
		public List<FacebookPermissionItem> Data { get; set; }
	}

	public class FacebookPageData
	{
		[JsonProperty(PropertyName = "id")]
		public string PageId { get; set; }

		[JsonProperty(PropertyName = "fan_count")]
		public int FanCount { get; set; }
	}

	public class FacebookPermissionItem
	{
		[JsonProperty(PropertyName = "permission")]
		public string Permission { get; set; }

		[JsonProperty(PropertyName = "status")]
		public string Status { get; set; }
	}

	public class FacebookPermissionData
	{
		[JsonProperty(PropertyName = "public_profile")]
		public bool PublicProfile { get; set; }

		[JsonProperty(PropertyName = "email")]
		public bool Email { get; set; }

		[JsonProperty(PropertyName = "user_friends")]
		public bool UserFriends { get; set; }

		[JsonProperty(PropertyName = "manage_pages")]
		public bool ManagePages { get; set; }

		[JsonProperty(PropertyName = "publish_actions")]
		public bool PublishActions { get; set; }
	}

	public class FacebookAccessTokenJsonResult
	{
		[JsonProperty(PropertyName = "access_token")]
		public string AccessToken { get; set; }
	}

	public static class FacebookUtils
	{
		public static string GetAppAccessToken(FacebookClient fbClient, string appId, string appSecret)
		{
			if (string.IsNullOrEmpty(appId) || string.IsNullOrEmpty(appSecret))
			{
				return null;
			}

			// A client passed in by the caller is used as given; one is built from the credentials
			// only when none is passed.
			if (fbClient == null)
			{
				fbClient = new FacebookClient { AppId = appId, AppSecret = appSecret };
			}

			try
			{
				object result = fbClient.Get(string.Format("/oauth/access_token?client_id={0}&client_secret={1}&grant_type=client_credentials",
                    appId,
                    appSecret));
				// The response is turned back into a string and parsed. A response without
				// access_token leaves AccessToken null, and a null response makes ToString throw
				// into the catch below.
				var tokenResult = JsonConvert.DeserializeObject<FacebookAccessTokenJsonResult>(result.ToString());

				return tokenResult.AccessToken;
			}
			catch (Exception e)
			{
				WebUtils.RaiseElmah(e);
				return null;
			}
		}
	}
}
