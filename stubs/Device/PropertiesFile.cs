// Stands in for Xamarin.Forms.Platform.Android's Deserializer: Application.Properties kept in a file of the app's own.
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization;
using System.Threading.Tasks;
using System.Xml;
using Xamarin.Forms.Internals;

namespace Handset
{
    public class PropertiesFile : IDeserializer
    {
        readonly string file;
        readonly object gate = new object();

        public PropertiesFile(string file)
        {
            this.file = file;
        }

        public Task<IDictionary<string, object>> DeserializePropertiesAsync()
        {
            lock (gate)
            {
                if (!File.Exists(file))
                    return Task.FromResult<IDictionary<string, object>>(null);
                // A file that cannot be read throws from here in this stub, where the
                // Xamarin.Forms Android deserializer catches the failure and gives null.
                using (var stream = File.OpenRead(file))
                using (var reader = XmlDictionaryReader.CreateBinaryReader(stream, XmlDictionaryReaderQuotas.Max))
                {
                    var serializer = new DataContractSerializer(typeof(Dictionary<string, object>));
                    return Task.FromResult((IDictionary<string, object>)serializer.ReadObject(reader));
                }
            }
        }

        public Task SerializePropertiesAsync(IDictionary<string, object> properties)
        {
            lock (gate)
            {
                Directory.CreateDirectory(Path.GetDirectoryName(file));
                var temporary = file + ".tmp";
                using (var stream = File.Create(temporary))
                using (var writer = XmlDictionaryWriter.CreateBinaryWriter(stream))
                {
                    var serializer = new DataContractSerializer(typeof(Dictionary<string, object>));
                    serializer.WriteObject(writer, new Dictionary<string, object>(properties));
                    writer.Flush();
                }
                File.Move(temporary, file, true);
            }
            return Task.CompletedTask;
        }
    }
}
