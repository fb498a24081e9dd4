/*
 * Turns one exclusive-area macro name found by Parser into a guarded #define that maps it to
 * taking or releasing the scheduler resource.
 */
using System;

namespace Generators
{
    class ExclArea
    {
        public string Name { get; set; }

        /// <summary>
        /// The prefix picks the mapping: ENTER_ and EnterExclAr take the resource, EXIT_ and
        /// ExitExclAr release it, and the last two are also logged as deprecated; a name Parser
        /// accepted only by its ENTER or EXIT prefix, such as ENTERX, falls through to an #error
        /// line.
        /// </summary>
        public string Write()
        {
            if (Name.StartsWith("ENTER_"))
            {
                return $"#ifndef {Name}\r\n#define {Name}()        (void)GetResource(RES_SCHEDULER)\r\n#endif";
            }
            if (Name.StartsWith("EXIT_"))
            {
                return $"#ifndef {Name}\r\n#define {Name}()        (void)ReleaseResource(RES_SCHEDULER)\r\n#endif";
            }
            if (Name.StartsWith("EnterExclAr"))
            {
                Program.Log.LogMessage("WARNING: Exclusive Area  with deprecated naming (" + Name + ") found");             
                return $"#ifndef {Name}\r\n#define {Name}()        (void)GetResource(RES_SCHEDULER)\r\n#endif";
            }
            if (Name.StartsWith("ExitExclAr"))
            {
                Program.Log.LogMessage("WARNING: Exclusive Area  with deprecated naming (" + Name + ") found");
                return $"#ifndef {Name}\r\n#define {Name}()        (void)ReleaseResource(RES_SCHEDULER)\r\n#endif";
            }

            return "#error \"Non standard naming\"";
        }

        /// <summary>
        /// Two areas are equal when their names match; an argument that is not an ExclArea is never
        /// equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            var item = obj as ExclArea;

            if (item == null)
            {
                return false;
            }

            return item.Name==this.Name;
        }
    }
}
