// Stand-in for the Facebook SDK (FacebookClient), which no package registry serves here.
// Written from its callers (Utils.FacebookUtils): GET on the Graph API, the reply handed back as parsed JSON
// (its ToString is the JSON text). The Graph API address is read from the app setting "FacebookGraphUrl".
using System.Configuration;
using System.Net;
using System.Text;
using Newtonsoft.Json.Linq;

namespace Facebook
{
    public class FacebookClient
    {
        public string AppId { get; set; }
        public string AppSecret { get; set; }

        public object Get(string path)
        {
            using (var wc = new WebClient { Encoding = Encoding.UTF8 })
                return JToken.Parse(wc.DownloadString(ConfigurationManager.AppSettings["FacebookGraphUrl"].TrimEnd('/') + path));
        }
    }
}
