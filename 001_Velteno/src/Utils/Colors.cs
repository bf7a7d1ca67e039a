/*
 * Holds the app's shared colour palette as static Color fields parsed from hex strings when the
 * class is first used. The fields are mutable statics, so assigning one changes it for every later
 * reader. The empty constructor lets the class be instantiated, though all its members are static.
 */
using Xamarin.Forms;

namespace Velteno.Utils
{
    public class Colors
    {
        public Colors() { }

        public static Color BoldTextColor = Color.FromHex("#757575");

        public static Color TextColor = Color.FromHex ("#3A4758"); //3a4758

        public static Color StatusBarColor = Color.White;

        public static Color PrimaryGreenColor = Color.FromHex("#58d0a4");

        /// <summary>
        /// The eight-digit form puts an alpha byte before the RGB digits, so this colour is partly
        /// transparent.
        /// </summary>
        public static Color ProgressBG = Color.FromHex("#33000000");

        public static Color LightBlueColor = Color.FromHex("#0065FD");

        public static Color BlueColor = Color.FromHex("#08219E");

        public static Color DarkBlueColor = Color.FromHex("#042570");

        public static Color PrimaryGrayColor = Color.FromHex("#EAECF1");

        public static Color BarTextColor = Color.FromHex("#7F00FF");

        public static Color StatementGreenColor = Color.FromHex("#8BFF61");


        public static Color ProfileEntryColor = Color.FromHex("#DAF1FF");

        public static Color ProviderEntryColor = Color.FromHex("#EAECF1");

        public static Color LightBlueBoxColor = Color.FromHex("#0075c9");

        public static Color LightGreenColor = Color.FromHex("#67ffc7");


        public static Color ChatBlueBgColor = Color.FromHex("#2190FF");

        public static Color ChatGreyBgColor = Color.FromHex("#C4C7D0");

        public static Color CellGreyBgColor = Color.FromHex("#808080");

        public static Color TitleColor = Color.FromHex("#ADFFF5");

    }
}
