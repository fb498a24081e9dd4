using System;

namespace Generators.Models
{
    class SetItem : Item
    {
        public SetItem()
            : base()
        {
            Index = 10;
        }

        public override string ToString()
        {
            string s = "";
            if (Dimensions > 0)
            {
                string zeroes, parameters;
                CreateArrayParameters(out zeroes, out parameters);
                s = string.Format("{0}", string.Format(Templates.StringFormatSET, "SET_" + Name, Name, zeroes, parameters));
            }
            else
                s = string.Format("{0}", string.Format(Templates.StringFormatSETArray, "SET_" + Name, Name));
            return s;
        }
    }
}
