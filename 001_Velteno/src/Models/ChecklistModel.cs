/*
 * Pairs a key with a checked flag, which starts false unless the constructor sets it.
 */
namespace Velteno.Models
{
    public class ChecklistModel
    {
        public string Key { get; set; }
        public bool Value { get; set; } = false;
        public ChecklistModel()
        {
        }
        public ChecklistModel(string key, bool value)
        {
            Key = key;
            Value = value;
        }
    }
}
