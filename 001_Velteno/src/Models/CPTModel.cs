/*
 * Holds provider price results and procedure entries for CPT lookups, and the procedure type
 * formats itself as its name.
 */
using System.Net.Http;
using System.Net.Http.Headers;
using System.Xml.Serialization;
using Xamarin.Forms;
using Newtonsoft.Json;

namespace Velteno.Models
{
    public class CPTModel
    {
        public string name { set; get; }
        public string address { set; get; }
        /// <summary>
        /// Typed object, so the JSON value deserializes whether it arrives as a number, a string or
        /// something else.
        /// </summary>
        public object phone { set; get; }
        public string distance { set; get; }
        public string charge { set; get; }
        /// <summary>
        /// Maps a JSON key that contains a space. The initializer keeps the value empty rather than
        /// null when the key is absent.
        /// </summary>
        [JsonProperty("cash price")]
        public string cashPrice { set; get; } = "";
        public string network { set; get; }
        public string reimbursement { set; get; }
    }

    public class CPTModelInternal
    {
        public int id { set; get; }
        public int cptCode { set; get; }
        public string procedureName { set; get; }
        public string category { set; get; }
        /// <summary>
        /// Anything that formats the entry as text shows only the procedure name.
        /// </summary>
        public override string ToString()
        {
            return procedureName;
        }
    }
}
