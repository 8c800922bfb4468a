// Stand-in for the store of the code's hidden strings (fDVH1aAvsDVaVl9rUJ.nvplJibXUu7Q0N0Ybi),
// which is not part of this project. It decodes nothing: it returns the id as decimal text.
namespace fDVH1aAvsDVaVl9rUJ
{
    internal class nvplJibXUu7Q0N0Ybi
    {
        internal static string QYaZI2TPF0(int id)
        {
            return id.ToString(System.Globalization.CultureInfo.InvariantCulture);
        }
    }
}
