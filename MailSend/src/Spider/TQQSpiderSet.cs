using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Web;
using WinHttp;

namespace MailSend.Spider
{
    public struct TQQSpiderSet
    {
        public string keyword;
        public string country;
        public string province;
        public string city;
        public string district;
        public string hcountry;
        public string hprovince;
        public string hcity;
        public string hdistrict;
        public string agerg;
        public string sex;
        public string online;
        public string webcam;
    }
}
