/*
 * Describes one form field from activation-code data and turns its nullable flags and its private
 * visibility into values a Xamarin.Forms layout can bind to. Visibility is fixed when the object
 * is built: the Json.NET constructor sets it to true, the three-argument constructor takes it as
 * given, and the parameterless one leaves it false. IsRequired and IsEnabled replace null flags
 * with defaults. Every height property returns a zero GridLength when the field is hidden, so its
 * grid row collapses.
 */
using MonkeyCache.FileStore;
using Newtonsoft.Json;

namespace Velteno.Models
{
    public class ActivationCodeField
    {
        /// <summary>
        /// Json.NET picks this constructor when deserializing; the argument is never read, so every
        /// deserialized field comes out visible.
        /// </summary>
        [JsonConstructor]
        public ActivationCodeField(bool visibleTrueJsonOnly) {
            _isVisible = true;
        }
        /// <summary>
        /// Leaves _isVisible false, so IsVisible is false and every height property below returns
        /// zero.
        /// </summary>
        public ActivationCodeField() {
        }

        public ActivationCodeField(string title,bool required,bool visible) {
            this.title = title;
            this.required = required;
            this._isVisible = visible;
        }
        public int id { get; set; }
        public int formFieldId { get; set; }
        public string code { get; set; }
        public string title { get; set; } = "";
        public string placeholder { get; set; } = "";
        public string defaultValue { get; set; } = "";
        public bool? changeable { get; set; } = true;
        public bool? required { get; set; } = false;

        public FormField formField { get; set; }
        /// <summary>
        /// Private, so Json.NET neither reads nor writes it by default; only the constructors set
        /// it, and nothing here changes it afterwards.
        /// </summary>
        bool _isVisible { get; set; } 
        public string validationFormula { get; set; }
        public string screens { get; set; }

        public bool IsEnabled
        {
            get
            {
                // A null changeable flag counts as editable, while a null required flag counts as
                // optional in IsRequired.
                if (changeable == null)
                    return true;
                return (bool) changeable;
            }
        }


        public bool IsVisible
        {
            get
            {
                return this._isVisible;
            }
        }

        
        public bool IsRequired 
        { 
            get 
            {
                if (required == null)
                    return false;
                return (bool)required;
            } 
        }

        public bool IsRequiredVisible
        {
            get
            {
                // True only for a field that is both required and shown, so hidden required fields
                // drop out.
                return IsRequired && IsVisible;
            }
        }
        public string DisplayTitle
        {
            get
            {
                // With title "Name" and required true this gives "Name *"; RequiredSign returns
                // the same marker on its own.
                if (IsRequired)
                {
                    return title + " *";
                }
                return title;
            }
        }

        public string RequiredSign {
            get
            {
                if (this.IsRequired)
                {
                    return " *";
                }
                return "";
            }
        }

        /// <summary>
        /// Shared by all instances; LabelRowHeight and AddFamilyMemberJoinedRowHeight return these
        /// values for visible fields.
        /// </summary>
        public static Xamarin.Forms.GridLength _labelRowHeight { get; } = new Xamarin.Forms.GridLength(25);
        public static Xamarin.Forms.GridLength _addFamilyMemberRowHeight { get; } = new Xamarin.Forms.GridLength(50);
        public Xamarin.Forms.GridLength RowHeight {
            get
            {
                // A hidden field gets height 0, which collapses its grid row; a visible one gets a
                // fixed height of 35.
                if (this.IsVisible)
                    return new Xamarin.Forms.GridLength(35);
                return new Xamarin.Forms.GridLength(0);
            } 
        }
        public Xamarin.Forms.GridLength AutoRowHeight
        {
            get
            {
                // Auto sizes the row to fit its content rather than using a fixed height.
                if (this.IsVisible)
                    return Xamarin.Forms.GridLength.Auto;
                return new Xamarin.Forms.GridLength(0);
            }
        }
        public Xamarin.Forms.GridLength AddFamilyMemberRowHeight
        {
            get
            {
                if (this.IsVisible)
                    return new Xamarin.Forms.GridLength(30);
                return new Xamarin.Forms.GridLength(0);
            }

        }
        public Xamarin.Forms.GridLength LabelRowHeight {
            get {
                if (this.IsVisible)
                    return _labelRowHeight;
                return new Xamarin.Forms.GridLength(0);
            }
        }

        public Xamarin.Forms.GridLength JoinedRowHeight 
        {
            get {
                if (this.IsVisible)
                    return new Xamarin.Forms.GridLength(60);
                return new Xamarin.Forms.GridLength(0);
            }
        }

        public Xamarin.Forms.GridLength AddFamilyMemberJoinedRowHeight
        {
            get
            {
                if (this.IsVisible)
                    return _addFamilyMemberRowHeight;
                return new Xamarin.Forms.GridLength(0);
            }
        }


    }
}
