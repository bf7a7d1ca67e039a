// Stand-in for the health portal's database: the seed household and everything the app sends, held in memory.
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Velteno.Server
{
    public class Store
    {
        readonly JObject _data;
        readonly Dictionary<string, int> _nextIds = new Dictionary<string, int>();

        public object Sync { get; } = new object();

        public Store(string seedJson)
        {
            _data = JsonConvert.DeserializeObject<JObject>(seedJson, new JsonSerializerSettings { DateParseHandling = DateParseHandling.None });
        }

        public static Store FromSeed(string path = null)
        {
            if (path != null)
                return new Store(File.ReadAllText(path));
            using var stream = typeof(Store).Assembly.GetManifestResourceStream("seed.json");
            using var reader = new StreamReader(stream);
            return new Store(reader.ReadToEnd());
        }

        /// <summary>The whole data set; callers lock <see cref="Sync"/> while they read or change it.</summary>
        public JObject Data => _data;

        public JArray List(string name)
        {
            if (_data[name] is not JArray list)
            {
                list = new JArray();
                _data[name] = list;
            }
            return list;
        }

        public JObject Settings
        {
            get
            {
                if (_data["settings"] is not JObject settings)
                {
                    settings = new JObject();
                    _data["settings"] = settings;
                }
                return settings;
            }
        }

        public JObject Find(string name, int id) =>
            List(name).OfType<JObject>().FirstOrDefault(x => (int?)x["id"] == id);

        public IEnumerable<JObject> Where(string name, Func<JObject, bool> filter) =>
            List(name).OfType<JObject>().Where(filter).ToList();

        /// <summary>Next free id of a collection: one more than the highest id it holds or has handed out.</summary>
        public int NextId(string name)
        {
            _nextIds.TryGetValue(name, out var last);
            foreach (var item in List(name).OfType<JObject>())
            {
                var id = (int?)item["id"] ?? 0;
                if (id > last) last = id;
            }
            _nextIds[name] = last + 1;
            return last + 1;
        }

        public JObject Add(string name, JObject item)
        {
            item["id"] = NextId(name);
            List(name).Add(item);
            return item;
        }

        public bool Remove(string name, int id)
        {
            var item = Find(name, id);
            if (item == null) return false;
            item.Remove();
            return true;
        }

        public static string Now() => DateTime.UtcNow.ToString("yyyy-MM-ddTHH:mm:ss.fffZ");

        // Users and households

        public JObject User(int id) => Find("users", id);

        public JObject UserByLogin(string loginId) =>
            List("users").OfType<JObject>().FirstOrDefault(u => string.Equals((string)u["loginId"], loginId, StringComparison.OrdinalIgnoreCase) && (string)u["status"] != "Archived");

        /// <summary>The household's owner: the primary member, or the member who created this one.</summary>
        public int HouseholdOf(JObject user) =>
            (bool?)user["isPrimary"] == true ? (int)user["id"] : ((int?)user["createdBy"] ?? (int)user["id"]);

        public List<JObject> Household(JObject user)
        {
            var owner = HouseholdOf(user);
            return Where("users", u => HouseholdOf(u) == owner && (string)u["status"] != "Archived").ToList();
        }

        public bool SameHousehold(JObject user, int otherId)
        {
            var other = User(otherId);
            return other != null && (string)other["status"] != "Archived" && HouseholdOf(other) == HouseholdOf(user);
        }

        public JObject Account(int userId) => Where("accounts", a => (int?)a["userId"] == userId).FirstOrDefault();

        /// <summary>A user as the API shows it: the profile with its activation code, never the password.</summary>
        public JObject Profile(JObject user)
        {
            var profile = (JObject)user.DeepClone();
            profile.Remove("password");
            var code = (string)user["activationCode"];
            if (code != null)
            {
                var ac = Where("activationCodes", a => (string)a["code"] == code).FirstOrDefault();
                if (ac != null)
                {
                    profile["activationReference"] = ac.DeepClone();
                    profile["activationCodes"] = new JArray(ac.DeepClone());
                }
            }
            return profile;
        }
    }
}
