/*
 * Renders one SETR access as a macro that returns a writable const pointer to the variable's
 * address. ToString resolves Type by the lv_ prefix rule or keeps an existing one, logging a
 * warning either way. It then formats Templates.StringFormatSETRArray.
 */
using System;
using System.Linq;

namespace Generators.Models
{
    class SetRItem : Item
    {
        public SetRItem()
            : base()
        {
            Index = 14;
        }
        public override string ToString()
        {
            string s = "";
            // Type is read and overwritten here, so the first ToString call with a null Type
            // changes the item's state.
            if (Type == null)
            {
                if ((Name.Length >= 4) && (Name.Substring(0, 3) == "lv_"))
                {
                    Program.Log.LogMessage("WARNING: SETR access to " + Name + " found, type is inferred flag, if this is wrong manually change it");
                    Type = "flag";
                }
                else
                {
                    Program.Log.LogMessage("WARNING: SETR access to " + Name + " found, no type can be inferred, it has to be manually changed in the _MCR header file");
                    Type = "<type>";
                }
            }
            else
            {
                Program.Log.LogMessage("WARNING: SETR access to " + Name + " found, type got from old mcr file (" + Type + "), if incorrect, it has to be manually changed in the _MCR header file");
            }
            if (Dimensions > 0)
            {
                string parameters, indexes;
                CreateArrayParameters(out parameters, out indexes);
                s = string.Format(Templates.StringFormatSETRArray, "SETR_" + Name, Name, parameters, indexes, Type);

            }
            else
                s = string.Format(Templates.StringFormatSETRArray, "SETR_" + Name, Name, "", "", Type);
            return s;
        }
    }
}
