/*
 * Scans comment-free C source for accessor macros (GET_/SET_ and their A, UNP, R and RUNP forms),
 * RUNNABLE_ID and ACTION_ID defines, exclusive-area macros and function definitions, and writes
 * the matching MCR header. Parse first splits the code into tokens in the static atoms list, which
 * CountParams and isValidFunctionName read by index, then fills DataList, RunnableList and
 * ExclAreaList in one pass, taking accessor types from an existing header through
 * GetDataFromMCRFile. WriteOutput must run after Parse, since it writes the header text and the
 * lists Parse sets. Problems found go to Program.Log as warnings.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using Generators.Models;

namespace Generators
{
    class Parser
    {
        /// <summary>
        /// These three lists are replaced at the start of every Parse call.
        /// </summary>
        public List<Item> DataList { get; set; }
        public List<Runnable> RunnableList { get; set; }
        public List<ExclArea> ExclAreaList { get; set; }
        /// <summary>
        /// code is the C source with block comments removed; mcrFile is the text of the existing
        /// header, or null when there is none.
        /// </summary>
        public void Parse(string code, string mcrFile)
        {
            // scope is the brace depth; ignore is set once a function definition is found and
            // cleared when the depth returns to 0, so calls inside a function body are never taken
            // for definitions.
            var scope = 0;
            var ignore = false;
            // Stays empty when there is no existing header, so every accessor Type is null then.
            List<BasicItem> listofDataTypes = new List<BasicItem>();

            DataList = new List<Item>();
            RunnableList = new List<Runnable>();
            ExclAreaList = new List<ExclArea>();


            if (mcrFile != null)
            {
                var talvenorHeaderEndIndex = mcrFile.IndexOf(@"*/");
                if (talvenorHeaderEndIndex > -1)
                {
                    talvenorHeader = mcrFile.Substring(0, talvenorHeaderEndIndex + 2);
                }
                else
                {
                    talvenorHeader = Configuration.NewTemplate ?  Templates.TalvenorNewHeader : string.Format(Templates.TalvenorHeader, DateTime.Now.Year.ToString());
                }

                if ((talvenorHeaderEndIndex + 2) < mcrFile.Length)
                {
                    listofDataTypes = GetDataFromMCRFile(mcrFile.Substring(talvenorHeaderEndIndex + 2));
                }
            }
            else
            {
                talvenorHeader = Configuration.NewTemplate ? Templates.TalvenorNewHeader : string.Format(Templates.TalvenorHeader, DateTime.Now.Year.ToString());
            }

            // Tokens come out trimmed with each delimiter kept, and empty and "*" tokens are
            // dropped, so for "x = *GET_A ( i ) ;" the scan sees "x", "=", "GET_A", "(", "i", ")",
            // ";".
            atoms = code.SplitAndKeep(separators).ToList();
            atoms.RemoveAll(IsBalast);


            for (var idx = 0; idx < atoms.Count; idx++)
            {
                // Plain accessors lose their 4-character prefix, so GET_Speed and SET_Speed both
                // become Name Speed; only this branch checks the blacklist.
                if (atoms[idx].StartsWith("SET_") || atoms[idx].StartsWith("GET_"))
                {
                    if (IsBlackListed(atoms[idx]) == false)
                    {
                        Item item;
                        var name = atoms[idx].Trim();

                        if (name.StartsWith("GET_"))
                        {
                            item = new GetItem() { Name = name.Substring(4), Dimensions = 0 };
                        }
                        else
                        {
                            item = new SetItem() { Name = name.Substring(4), Dimensions = 0 };
                        }

                        //filter string for GET_ or SET_ GET_ComStack_Types_AUTO ( X_LID  ); \n GET_ComStack_Types_AUTO void
                        if (idx < atoms.Count - 2)
                        {
                            // CountParams gets "GET" or "SET" from the name and starts at the
                            // token after it; it is called only when at least two tokens follow,
                            // otherwise Dimensions stays 0.
                            item.Dimensions = CountParams(name.Substring(0, 3), idx + 1);
                        }

                        // First occurrence wins: a later token with the same Name and Index is
                        // skipped.
                        if (DataList.Contains(item) == false)
                        {
                            DataList.Add(item);
                        }
                    }
                }
                else if (atoms[idx].StartsWith("GETA_") || atoms[idx].StartsWith("SETA_"))
                {
                    var name = atoms[idx].Trim();
                    Item item;

                    string dataType = null;
                    if (listofDataTypes!=null)
                    {
                        // The lookup uses the full macro name, e.g. GETA_Buf, which matches the
                        // names GetDataFromMCRFile cuts out of "#define GETA_Buf(" lines; no match
                        // leaves Type null.
                        var type = listofDataTypes.FirstOrDefault(i => i.Name == name);
                        dataType = type?.Type;
                    }
                    
                    if (name.StartsWith("GETA_"))
                    {
                        item = new GetAItem() { Name = name.Substring(5), Dimensions = 0, Type = dataType };
                    }
                    else
                    {
                        item = new SetAItem() { Name = name.Substring(5), Dimensions = 0, Type = dataType };
                    }

                    //filter string for GETA_ or SETA_ GETA_ComStack_Types_AUTO (X, X_LID , X_LEN); \n GETA_ComStack_Types_AUTO const void
                    if (idx < atoms.Count - 2)
                    {
                        // For GETA_ every argument is counted; for SETA_ the type string is SET,
                        // so one argument less is counted.
                        item.Dimensions = CountParams(name.Substring(0, 3), idx + 1);
                    }
                    if (DataList.Contains(item) == false)
                    {
                        DataList.Add(item);
                    }
                }
                else if(atoms[idx].StartsWith("GETUNP_") || atoms[idx].StartsWith("SETUNP_"))
                {
                    var name = atoms[idx].Trim();
                    Item item;

                    string dataType = null;
                    if (listofDataTypes != null)
                    {
                        var type = listofDataTypes.FirstOrDefault(i => i.Name == name);
                        dataType = type?.Type;
                    }

                    if (name.StartsWith("GETUNP_"))
                    {
                        item = new GetUnpItem() { Name = name.Substring(7), Dimensions = 0, Type = dataType };
                    }
                    else
                    {
                        item = new SetUnpItem() { Name = name.Substring(7), Dimensions = 0, Type = dataType };
                    }

                    //filter string for GETUNP_ or SETUNP_ GETUNP_ComStack_Types_AUTO ( X  ); \n GETUNP_ComStack_Types_AUTO const void
                    if (idx < atoms.Count - 2)
                    {
                        item.Dimensions = CountParams(name.Substring(0, 3), idx + 1);
                    }

                    if (DataList.Contains(item) == false)
                    {
                        DataList.Add(item);
                    }
                }
                else if(atoms[idx].StartsWith("GETR_") || atoms[idx].StartsWith("SETR_"))
                {
                    var name = atoms[idx].Trim();
                    Item item;

                    string dataType = null;
                    if (listofDataTypes !=null)
                    {
                        var type = listofDataTypes.FirstOrDefault(i => i.Name == name);
                        dataType = type?.Type;
                    }


                    if (name.StartsWith("GETR_"))
                    {
                        item = new GetRItem() { Name = name.Substring(5), Dimensions = 0, Type = dataType };
                    }
                    else
                    {
                        item = new SetRItem() { Name = name.Substring(5), Dimensions = 0, Type = dataType };

                    }

                    if (idx < atoms.Count - 2)
                    {
                        // R and RUNP accessors both pass their first four characters, GETR or
                        // SETR, which CountParams counts in full for setters too.
                        item.Dimensions = CountParams(name.Substring(0, 4), idx + 1);
                    }

                    if (DataList.Contains(item) == false)
                    {
                        DataList.Add(item);
                    }
                }
                else if (atoms[idx].StartsWith("GETRUNP_") || atoms[idx].StartsWith("SETRUNP_"))
                {
                    var name = atoms[idx].Trim();
                    Item item;

                    string dataType = null;
                    if (listofDataTypes != null)
                    {
                        var type = listofDataTypes.FirstOrDefault(i => i.Name == name);
                        dataType = type?.Type;
                    }


                    if (name.StartsWith("GETRUNP_"))
                    {
                        item = new GetRUnpItem() { Name = name.Substring(8), Dimensions = 0, Type = dataType };
                    }
                    else
                    {
                        item = new SetRUnpItem() { Name = name.Substring(8), Dimensions = 0, Type = dataType };
                    }
                    if (idx < atoms.Count - 2)
                    {
                        item.Dimensions = CountParams(name.Substring(0, 4), idx + 1);
                    }

                    if (DataList.Contains(item) == false)
                    {
                        DataList.Add(item);
                    }
                }
                else if (atoms[idx].Equals("RUNNABLE_ID"))
                {
                    //look behind
                    if (idx > 1 && atoms[idx-1]== "define")
                    {
                        // Matches the token sequence define RUNNABLE_ID <name>, since '#' and
                        // spaces split "#define"; the name is the next token, or empty at the end
                        // of input.
                        string runnableName = (idx + 1 < atoms.Count) ? atoms[idx +1] : "";

                        if (!runnableName.StartsWith("RUNNABLE_ID_"))
                        {
                            Program.Log.LogMessage($"RUNABLE_ID {runnableName} not consistant with naming rules");
                        }
                        // A repeated name is logged and not added again, so each name appears once
                        // and keeps the position of its first definition, which WriteOutput uses
                        // for numbering.
                        if (RunnableList.FirstOrDefault(i => i.Name == runnableName) != null)
                        {
                            Program.Log.LogMessage($"Dupplicate RUNABLE_ID {runnableName} found in the code");
                        }
                        else
                        {
                            RunnableList.Add(new Runnable() { Type = RunnableType.RUNNABLE, Name = runnableName });
                        }
                    }
                }
                else if (atoms[idx].Equals("ACTION_ID"))
                {
                    //look behind
                    if (idx > 1 && atoms[idx - 1] == "define")
                    {
                        // Same as for RUNNABLE_ID, but the naming check only asks for the
                        // ACTION_ID prefix, while function matching below looks for ACTION_ID_
                        // followed by the function name.
                        string runnableName = (idx + 1 < atoms.Count) ? atoms[idx + 1] : "";

                        if (!runnableName.StartsWith("ACTION_ID"))
                        {
                            Program.Log.LogMessage($"ACTION_ID {runnableName} not consistant with naming rules");
                        }

                        if (RunnableList.FirstOrDefault(i => i.Name == runnableName) != null)
                        {
                            Program.Log.LogMessage($"Dupplicate ACTION_ID {runnableName} found in the code");
                        }
                        else
                        {
                            RunnableList.Add(new Runnable() { Type = RunnableType.ACTION, Name = runnableName });
                        }
                    }
                }
                else if (atoms[idx].StartsWith("ENTER") || atoms[idx].StartsWith("EXIT") || atoms[idx].StartsWith("EnterExcl") || atoms[idx].StartsWith("ExitExcl"))
                {
                    // Any token starting with ENTER, EXIT, EnterExcl or ExitExcl is kept once, in
                    // first-seen order; because this test comes before the brace and function
                    // checks, such a token is never treated as a function name.
                    if (ExclAreaList.FirstOrDefault(el => el.Name == atoms[idx]) == null)
                    {
                        ExclAreaList.Add(new ExclArea() { Name = atoms[idx] });
                    }
                }
                
                else if (atoms[idx] == "{")
                {
                    scope++;
                }
                else if (atoms[idx] == "}")
                {
                    scope--;
                    // Only the return to depth 0 ends a function body; nested blocks inside it
                    // keep ignore set.
                    if (scope == 0)
                    {
                        ignore = false;
                    }
                }
                
                else if (ignore == false && isValidFunctionName(idx))
                {
                    // Only IDs defined earlier in the token stream are in RunnableList at this
                    // point, so a function must follow its RUNNABLE_ID_<name> or ACTION_ID_<name>
                    // define to avoid the warning.
                    var funName = atoms[idx];

                    var runnable = RunnableList.FirstOrDefault(i => i.Name == ("RUNNABLE_ID_" + funName) || i.Name == ("ACTION_ID_" + funName));
                    if (runnable == null)
                    {
                        Program.Log.LogMessage($"RUNNABLE_ID/ACTION_ID for detected function {funName} not found defined in the code (matching naming conventions)!");
                    }

                    ignore = true;
                }
                else
                {
                    var str = atoms[idx];
                    // Tokens reaching here are non-empty, since IsBalast removed empty ones, so
                    // isOldPPI can read str[0].
                    if (isOldPPI(str, atoms, idx))
                    {
                        Program.Log.LogMessage("Old style PPI detected inside the C file: " + str + ". Verify the correctness!");
                    }
                }
            }

            // Output order is by Index, then by Name with the default string comparer.
            DataList = DataList.OrderBy(a => a.Index).ThenBy(a => a.Name).ToList();
        }

        /// <summary>
        /// Lines are split on CR, LF and tab, so a tab also breaks a line, and only pieces starting
        /// with "#define" are parsed, in parallel into a ConcurrentBag whose order is not fixed.
        /// </summary>
        private List<BasicItem> GetDataFromMCRFile(string mcrFile)
        {

            ConcurrentBag<BasicItem>  resultList = new ConcurrentBag<BasicItem>();

            var terminationStringArray = new[] { '\r', '\n', '\t' };

            Parallel.ForEach(mcrFile.Split(terminationStringArray, StringSplitOptions.RemoveEmptyEntries).Select(i => i.Trim()).Where(i => i.StartsWith("#define")).ToList(), (line) =>
            {
                // A line whose markers are missing makes Substring throw, and the empty catch
                // drops just that line.
                try
                {
                    // Branches are tried in order and the first match wins; a line with none of
                    // these macro names, such as SETA_ or plain GET_, adds nothing.
                    if (line.Contains("GETUNP_") || line.Contains("SETUNP_"))
                    {
                        var startIndex = line.IndexOf('(');

                        // "#define " is 8 characters, so the name is the text from there up to the
                        // first '(', e.g. SETUNP_Speed from "#define SETUNP_Speed(v) ...".
                        var name = line.Substring(8, startIndex - 8).Trim();

                        // The type is what follows "MAKE_VOLATILE(" (14 characters) up to the next
                        // comma.
                        var typeIndex = line.IndexOf("MAKE_VOLATILE(", startIndex) + 14;
                        var typeEndIndex = line.IndexOf(",", typeIndex);

                        var type = line.Substring(typeIndex, typeEndIndex - typeIndex).Trim();

                        var newData = new BasicItem { Name = name, Type = type };
                        resultList.Add(newData);

                    }
                    else if (line.Contains("GETA_"))
                    {
                        var startIndex = line.IndexOf('(');

                        var name = line.Substring(8, startIndex - 8).Trim();

                        // The type lies between "const" (5 characters) and the next '*', so
                        // "((const uint16 *)" gives uint16.
                        var typeIndex = line.IndexOf("const", startIndex) + 5;
                        var typeEndIndex = line.IndexOf(@"*", typeIndex);

                        var type = line.Substring(typeIndex, typeEndIndex - typeIndex).Trim();

                        var newData = new BasicItem { Name = name, Type = type };
                        resultList.Add(newData);
                    }
                    else if (line.Contains("GETR_"))
                    {
                        var startIndex = line.IndexOf('(');

                        var name = line.Substring(8, startIndex - 8).Trim();

                        var typeIndex = line.IndexOf("const", startIndex) + 5;
                        var typeEndIndex = line.IndexOf(@"*", typeIndex);

                        var type = line.Substring(typeIndex, typeEndIndex - typeIndex).Trim();

                        var newData = new BasicItem { Name = name, Type = type };
                        resultList.Add(newData);
                    }
                    else if (line.Contains("SETR_"))
                    {
                        var startIndex = line.IndexOf('(');

                        var name = line.Substring(8, startIndex - 8).Trim();

                        // Setter forms have no const: the type is taken between the last '('
                        // before the first '*' and that '*', so "(uint8 *)" gives uint8.
                        var typeIndex = line.IndexOf(@"*", startIndex);
                        var typeStartIndex = line.LastIndexOf("(", typeIndex) + 1;

                        var type = line.Substring(typeStartIndex, typeIndex - typeStartIndex).Trim();

                        var newData = new BasicItem { Name = name, Type = type };
                        resultList.Add(newData);
                    }
                    else if (line.Contains("GETRUNP_"))
                    {
                        var startIndex = line.IndexOf('(');

                        var name = line.Substring(8, startIndex - 8).Trim();

                        var typeIndex = line.IndexOf("const", startIndex) + 5;
                        var typeEndIndex = line.IndexOf(@"*", typeIndex);

                        var type = line.Substring(typeIndex, typeEndIndex - typeIndex).Trim();

                        var newData = new BasicItem { Name = name, Type = type };
                        resultList.Add(newData);
                    }
                    else if (line.Contains("SETRUNP_"))
                    {
                        var startIndex = line.IndexOf('(');

                        var name = line.Substring(8, startIndex - 8).Trim();

                        var typeIndex = line.IndexOf(@"*", startIndex);
                        var typeStartIndex = line.LastIndexOf("(", typeIndex) + 1;

                        var type = line.Substring(typeStartIndex, typeIndex - typeStartIndex).Trim();

                        var newData = new BasicItem { Name = name, Type = type };
                        resultList.Add(newData);
                    }
                }
                catch (Exception)
                {
                }
            });

            // With duplicate names, which entry Parse's FirstOrDefault finds depends on this
            // unordered result.
            return resultList.ToList();
        }

        /// <summary>
        /// Flags a token made of one capital followed only by characters that lowercasing leaves
        /// unchanged, directly followed by "(" and not starting with any Templates.AllowedFunctions
        /// prefix; "Rte_read (" is flagged unless an allowed prefix matches, "Rte_Read (" is not.
        /// </summary>
        private bool isOldPPI(string str, List<string> atoms, int idx)
        {
            if (Char.IsUpper(str[0]) &&
                str.Substring(1) == str.Substring(1).ToLower() &&
                idx + 1 < atoms.Count &&
                atoms[idx + 1] == "(" &&
                Templates.AllowedFunctions.FirstOrDefault(i => str.StartsWith(i)) == null)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// A definition is a token preceded by one of Templates.ValidTypeSpecifiers, followed by
        /// "(", with "{" right after the first ")" from here; "void f ( ) {" passes, the prototype
        /// "void f ( ) ;" does not, and since "*" tokens were dropped "uint8 * f ( ) {" also
        /// passes.
        /// </summary>
        private bool isValidFunctionName(int idx)
        {
            if (idx >= 1 && Templates.ValidTypeSpecifiers.Contains(atoms[idx - 1]))
            {
                if (idx < (atoms.Count - 1) && atoms[idx + 1] == "(")
                {
                    var closeParenthesisIndex = atoms.FindIndex(idx, i => i == ")");
                    if (closeParenthesisIndex < (atoms.Count - 1) && atoms[closeParenthesisIndex + 1] == "{")
                    {
                        return true;
                    }
                }
            }

            return false;
        }
        /// <summary>
        /// Checks whether the name starts with a blacklisted phrase
        /// </summary>
        /// <param name="p">
        /// Name to check
        /// </param>
        /// <returns>
        /// Return true if the function name is found(no need to process the getter/setter)
        /// </returns>
        private bool IsBlackListed(string p)
        {
            foreach (var suspiciousString in Templates.BLacklistedPhrases)
            {
                if (p.StartsWith(suspiciousString))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Gets the number of parameters starting from '('
        /// </summary>
        /// <param name="type">Accessor type prefix</param>
        /// <param name="start_idx">Starting index</param>
        /// <returns>
        /// Returns the number of parameters
        /// </returns>
        private static int CountParams(string type, int start_idx)
        {
            var result = 0;
            var ct = 0;
            var foundParam = false;

            // Depth ct starts at 1 on the opening parenthesis and only commas at depth 1 count,
            // plus one for a non-empty list: "( a , f ( b , c ) , v )" gives 3 for GET and 2 for
            // SET; a token other than "(" here returns 0.
            if (atoms[start_idx] == "(")
            {
                ct = 1;

                //obsolete functions has no parameter "()"
                if (start_idx + 1 < atoms.Count && atoms[start_idx + 1] != ")")
                {
                    foundParam = true;
                }

                for (var i = start_idx + 1; i < atoms.Count && ct != 0; i++)
                {
                    if (atoms[i] == "(")
                    {
                        ct++;
                    }
                    else if (atoms[i] == ")")
                    {
                        ct--;
                    }
                    else
                    {
                        if ((ct == 1) && atoms[i] == ",")
                        {
                            result++;
                        }
                    }
                }
                if (foundParam)
                {
                    result++;
                }

                // GET, GETR and SETR keep the full count; the remaining type string Parse passes,
                // SET, gets one less.
                return ((type == "GET" || type == "GETR" || type == "SETR") ? result : result - 1);
            }
            else
            {
                ct = 0;
            }

            return 0;
        }

        /// <summary>
        /// Checks if the string is balast
        /// </summary>
        /// <param name="s">String to check</param>
        /// <returns></returns>
        private static bool IsBalast(string s)
        {
            // Tokens are already trimmed, so whitespace delimiters arrive as empty strings;
            // removing "*" as well makes pointer stars vanish before function and accessor
            // matching.
            return s == "" || s == " " || s == "\r" || s == "\n" || s == "\t" || s == "*";
        }

        /// <summary>
        /// Writes, in order, the kept or template header block, Templates.HeaderPart filled with
        /// the upper-cased file name and the ID defines, one line per DataList entry, the exclusive
        /// areas if any, then Templates.FooterPart.
        /// </summary>
        public void WriteOutput(string file)
        {
            string fileName = Path.GetFileName(file);

            // prepare file 
            if (System.IO.File.Exists(file))
            {
                //Backup in case something wrong happens
                System.IO.File.SetAttributes(file, System.IO.File.GetAttributes(file) & ~FileAttributes.ReadOnly);

                // The read-only flag is cleared first so the overwrite below can open the file;
                // the .bak copy replaces any earlier backup.
                if (Configuration.GenerateBackup)
                {
                    System.IO.File.Copy(file, file + ".bak", true);
                }
            }

            // Written in code page 1252, like the log.
            using (var finalOutput = new StreamWriter(file, false, Encoding.GetEncoding(1252)))
            {
                int runnable_id_counter = 0;
                string s;
                var runnable_ids = new StringBuilder();
                // ID 0 goes to RUNNABLE_ID_<stem>_utest, where the stem is the file name minus its
                // last 6 characters, so "Foo_mcr.h" gives RUNNABLE_ID_Foo_utest; collected IDs
                // follow as 1, 2, ... in RunnableList order.
                runnable_ids.AppendLine("#define RUNNABLE_ID_" + fileName.Substring(0, fileName.Length - 6) + "_utest 0");
                foreach (var r in RunnableList)
                {
                    runnable_id_counter++;
                    runnable_ids.AppendLine("#define " + r.Name + " " + runnable_id_counter);
                }

                finalOutput.WriteLine(talvenorHeader);

                // "Foo_mcr.h" becomes FOO_MCR_H as the first format argument.
                s = String.Format(Templates.HeaderPart, fileName.Replace('.', '_').ToUpper(),
    runnable_ids.ToString());

                finalOutput.Write(s);

                // Each entry's ToString supplies its line, in the order Parse sorted.
                foreach (var item in DataList)
                {
                    finalOutput.WriteLine(item.ToString());
                }

                if (ExclAreaList.Count > 0)
                {

                    finalOutput.WriteLine("\r\n" + "/*Exclusive areas*/");
                    foreach (var exclArea in ExclAreaList)
                    {
                        finalOutput.WriteLine(exclArea.Write());
                    }
                }

                finalOutput.Write(Templates.FooterPart);

            }
        }

        /// <summary>
        /// Writes a token list one per line in code page 1252.
        /// </summary>
        private void DBG_WriteToFile(List<string> atoms, string file)
        {
            StreamWriter dbg = new StreamWriter(file, false, Encoding.GetEncoding(1252));

            foreach (var item in atoms)
            {
                dbg.WriteLine(item);
            }

            dbg.Close();
        }

        /// <summary>
        /// Letters, digits and '_' are not separators, so macro names such as GET_Speed stay whole,
        /// while '#' is, so "#define" reaches the scanner as "define".
        /// </summary>
        static char[] separators = { '(', '?', '=', '[', '\n', '\r', '!', '%', '&', '\'', '(', ')', '*', '+', ',', '-', '.', '/', ':', ';', '<', '=', '>', '[', '\\', ']', '^', '{', '|', '}', '~', ']', ' ', '#', '\t' };
        /// <summary>
        /// Static, so it is shared by every Parser instance and read by the static CountParams;
        /// each Parse call replaces it.
        /// </summary>
        static List<string> atoms;
        /// <summary>
        /// Set by Parse and written first by WriteOutput.
        /// </summary>
        private string talvenorHeader;
    }
}
