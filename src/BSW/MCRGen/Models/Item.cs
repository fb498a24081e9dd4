/*
 * Holds the name, dimension count, index and type of one accessor entry that Parser collects;
 * ToString on a plain Item throws, and Parse adds only the derived item types to DataList.
 */
using System;

namespace Generators
{
    public class Item
    {
        public string Name { get; set; }
        public int Dimensions { get; set; }
        public int Index { get; set; }
        public string Type { get; set; }

        public override string ToString()
        {
            throw new Exception("Unsupported Item type");
        }

        protected static string Capitalize(string str)
        {
            // str must be non-empty; only its first character is upper-cased.
            return Char.ToUpper(str[0]) + str.Substring(1);
        }

        /// <summary>
        /// For Dimensions 2 this gives parameters "i0, i1" and indexes "[i0][i1]"; for 0 both stay
        /// empty.
        /// </summary>
        protected void CreateArrayParameters(out string parameters, out string indexes)
        {
            parameters = "";
            indexes = "";
            for (int i = 0; i < Dimensions; i++)
            {
                parameters += "i" + i + ", ";
                indexes += "[i" + i + "]";
            }
            parameters = parameters.TrimEnd(',', ' ');
        }

        /// <summary>
        /// Parser's DataList.Contains uses this, so an entry with the same Name and Index counts as
        /// already present whatever its derived type.
        /// </summary>
        public override bool Equals(object obj)
        {
            var item = obj as Item;

            if (item == null)
            {
                return false;
            }

            return item.Name == Name && item.Index == Index;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }
}
