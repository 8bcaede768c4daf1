// Stand-in for Bright.Common (Luban's runtime): StringUtil.CollectionToString, used by the generated beans' ToString.
using System.Collections;
using System.Text;

namespace Bright.Common
{
    public static class StringUtil
    {
        public static string CollectionToString(IEnumerable collection)
        {
            if (collection == null) return "null";
            var sb = new StringBuilder("{");
            foreach (var e in collection)
            {
                if (e is DictionaryEntry de)
                {
                    sb.Append(de.Key).Append(':').Append(de.Value).Append(',');
                }
                else
                {
                    sb.Append(e).Append(',');
                }
            }
            return sb.Append('}').ToString();
        }
    }
}
