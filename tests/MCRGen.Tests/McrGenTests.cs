/*
 * Each test writes C source into a fresh temporary folder, runs the MCRGen tool on it as a
 * separate dotnet process, and checks what the tool leaves beside the source: the <name>_mcr.h
 * header, the <name>_MCRGEN.log log and a .bak copy of any earlier header. Run, Write and Read all
 * resolve names against the same folder, so the relative names given to the tool match the files
 * the test reads back. xUnit builds a new instance for each test, so every test gets its own
 * folder, and Dispose removes it afterwards.
 */
using System;
using System.Diagnostics;
using System.IO;
using Xunit;

namespace Generators.Tests
{
    public class McrGenTests : IDisposable
    {
        /// <summary>
        /// The folder is created in the field initializer, so it exists before any test body runs.
        /// </summary>
        private readonly string dir = Directory.CreateTempSubdirectory("mcrgen").FullName;

        public void Dispose()
        {
            // The delete is recursive because the tool leaves headers, logs and backups in the
            // folder.
            Directory.Delete(dir, true);
        }

        /// <summary>
        /// Runs MCRGen as its users do, in the test's own folder, with standard input closed
        /// </summary>
        private string Run(params string[] args)
        {
            // Output is redirected so Run can return what the tool prints, such as the usage text
            // and "File not found" checked in CommandLineErrors. Input is redirected only so that
            // it can be closed.
            var info = new ProcessStartInfo("dotnet") { WorkingDirectory = dir, RedirectStandardInput = true, RedirectStandardOutput = true };
            // The tool's assembly must sit beside the test assembly, and dotnet runs it with the
            // test's arguments following.
            info.ArgumentList.Add(Path.Combine(AppContext.BaseDirectory, "MCRGen.dll"));
            foreach (var arg in args)
            {
                // ArgumentList passes each argument as a separate item, so none needs quoting.
                info.ArgumentList.Add(arg);
            }
            using (var process = Process.Start(info))
            {
                // With input closed, a tool that reads standard input sees end of stream instead
                // of leaving the test waiting.
                process.StandardInput.Close();
                // Output is read to the end before WaitForExit so the child cannot block on a full
                // output pipe while the test waits for it to exit.
                var output = process.StandardOutput.ReadToEnd();
                process.WaitForExit();
                return output;
            }
        }

        private string Write(string name, string content)
        {
            File.WriteAllText(Path.Combine(dir, name), content);
            // Only the bare name is returned, so a call can be passed straight to Run, as in
            // Run(Write("demo.c", ...)).
            return name;
        }

        private string Read(string name)
        {
            return File.ReadAllText(Path.Combine(dir, name));
        }

        /// <summary>
        /// One runnable whose RUNNABLE_ID define matches its function name, so this source gives
        /// the tool nothing to warn about.
        /// </summary>
        private const string CleanCode = "#define RUNNABLE_ID RUNNABLE_ID_m_Run\nvoid m_Run(void)\n{\n    SET_x(GET_y());\n}\n";

        [Fact]
        public void NewHeaderHoldsIdsAccessorsAndExclusiveAreas()
        {
            // The source uses every accessor prefix once, while GET_commented inside a comment and
            // the SET_MAX call must leave no trace in the header.
            Run(Write("demo.c", @"/* GET_commented() */
#define RUNNABLE_ID RUNNABLE_ID_demo_Init
void demo_Init(void)
{
    u8 a = GET_speed();
    SET_speed(a);
    GETA_buf();
    SETA_buf(src);
    GETUNP_cnt();
    SETUNP_cnt(a);
    GETR_rec();
    SETR_rec();
    GETRUNP_urec();
    SETRUNP_urec();
    SET_MAX(a);
    ENTER_demo();
    EXIT_demo();
}
#undef RUNNABLE_ID
#define ACTION_ID ACTION_ID_demo_Step
void demo_Step(void)
{
}
"));
            var header = Read("demo_mcr.h");

            Assert.Contains("COPYRIGHT (C) EXAMPLE ELECTRONICS CORP " + DateTime.Now.Year, header);
            Assert.Contains("#ifndef DEMO_MCR_H\n#define DEMO_MCR_H", header);
            // IDs are numbered from 0 in order, with the file's own <base>_utest entry first:
            // demo_utest 0, then demo_Init 1 and demo_Step 2 as they appear in the source.
            Assert.Contains("#define RUNNABLE_ID_demo_utest 0\n#define RUNNABLE_ID_demo_Init 1\n#define ACTION_ID_demo_Step 2\n", header);
            Assert.Contains("#define GET_speed() (speed)", header);
            Assert.Contains("#define SET_speed(x) (speed=(x))", header);
            // When no type is known, the header holds the literal placeholder <type>.
            Assert.Contains("#define GETA_buf() ((const <type>* const) buf)", header);
            Assert.Contains("#define SETA_buf(value) ((void)Iopt_Func_Copy(buf, (value), sizeof(buf)))", header);
            Assert.Contains("#define GETUNP_cnt() (MAKE_VOLATILE(<type>, cnt))", header);
            Assert.Contains("#define SETUNP_cnt(x) (MAKE_VOLATILE(<type>, cnt) = (x))", header);
            Assert.Contains("#define GETR_rec() ((const <type>* const)&rec)", header);
            Assert.Contains("#define SETR_rec() ((<type>* const) &rec)", header);
            Assert.Contains("#define GETRUNP_urec() ((const <type>* const)&(MAKE_VOLATILE(<type>, urec)))", header);
            Assert.Contains("#define SETRUNP_urec() ((<type>* const) &(MAKE_VOLATILE(<type>, urec)))", header);
            // ENTER_ and EXIT_ names become calls that take and release the scheduler resource.
            Assert.Contains("#define ENTER_demo()        (void)GetResource(RES_SCHEDULER)", header);
            Assert.Contains("#define EXIT_demo()        (void)ReleaseResource(RES_SCHEDULER)", header);
            Assert.Contains("#error \"Illegal RUNNABLE_ID or ACTION_ID found\"", header);
            Assert.DoesNotContain("commented", header);
            Assert.DoesNotContain("SET_MAX", header);
            // No backup is made when there was no earlier header.
            Assert.False(File.Exists(Path.Combine(dir, "demo_mcr.h.bak")));
        }

        [Fact]
        public void ParameterCountGivesDimensionsAndBlacklistedNamesAreLeftOut()
        {
            Run(Write("dims.c", "GET_m(1, 2); SET_t(2, a); SETA_b(1, v); SETUNP_u(1, v); GETR_r(1); SETR_s(1); SETRUNP_p(1); SET_MASK_x(a); GET_MIN(a); SET_BIT_OF_LF(a);"));
            var header = Read("dims_mcr.h");

            // Leading arguments become indexes: GET_m(1, 2) gives i0 and i1, so the header reads
            // m[i0][i1]. A SET name keeps its last argument as the value, so SET_t(2, a) gives one
            // index plus x.
            Assert.Contains("#define GET_m(i0, i1) (m[i0][i1])", header);
            Assert.Contains("#define SET_t(i0, x) (t[i0]=(x))", header);
            Assert.Contains("#define SETA_b(i0, value) ((void)Iopt_Func_Copy(b[i0], (value), sizeof(b[i0])))", header);
            Assert.Contains("#define SETUNP_u(i0, x) (MAKE_VOLATILE(<type>, u[i0]) = (x))", header);
            Assert.Contains("#define GETR_r(i0) ((const <type>* const)&r[i0])", header);
            Assert.Contains("#define SETR_s(i0) ((<type>* const) &s[i0])", header);
            Assert.Contains("#define SETRUNP_p(i0) ((<type>* const) &(MAKE_VOLATILE(<type>, p[i0])))", header);
            // SET_MASK_x, GET_MIN and SET_BIT_OF_LF appear in the source, but none of them may
            // reach the header.
            Assert.DoesNotContain("MASK", header);
            Assert.DoesNotContain("MIN", header);
            Assert.DoesNotContain("BIT_OF_LF", header);
        }

        [Fact]
        public void RegenerationKeepsHeaderAndTypesAndBacksUp()
        {
            // Every name except GETA_h has a typed entry in the old header, and GETA_h shows the
            // fallback to <type>.
            Write("m.c", "GETA_a(); GETUNP_b(); SETUNP_c(v); GETR_d(); SETR_e(); GETRUNP_f(); SETRUNP_g(); GETA_h();");
            var old = Write("m_mcr.h", @"/* my own header */
#define GETA_a() ((const u8* const) a)
#define GETUNP_b() (MAKE_VOLATILE(u16, b))
#define SETUNP_c(x) (MAKE_VOLATILE(s16, c) = (x))
#define GETR_d() ((const rec_t* const)&d)
#define SETR_e() ((rec_t* const) &e)
#define GETRUNP_f() ((const u32* const)&(MAKE_VOLATILE(u32, f)))
#define SETRUNP_g() ((s32* const) &(MAKE_VOLATILE(s32, g)))
");
            var oldContent = Read(old);

            Run("m.c");
            var header = Read("m_mcr.h");

            Assert.StartsWith("/* my own header */\n#ifndef M_MCR_H", header);
            Assert.DoesNotContain("COPYRIGHT", header);
            Assert.Contains("#define GETA_a() ((const u8* const) a)", header);
            Assert.Contains("#define GETUNP_b() (MAKE_VOLATILE(u16, b))", header);
            Assert.Contains("#define SETUNP_c(x) (MAKE_VOLATILE(s16, c) = (x))", header);
            Assert.Contains("#define GETR_d() ((const rec_t* const)&d)", header);
            Assert.Contains("#define SETR_e() ((rec_t* const) &e)", header);
            Assert.Contains("#define GETRUNP_f() ((const u32* const)&(MAKE_VOLATILE(u32, f)))", header);
            Assert.Contains("#define SETRUNP_g() ((s32* const) &(MAKE_VOLATILE(s32, g)))", header);
            Assert.Contains("#define GETA_h() ((const <type>* const) h)", header);
            // The backup must match the old header exactly.
            Assert.Equal(oldContent, Read("m_mcr.h.bak"));
            // Each type taken from the old header is logged as a warning.
            Assert.Contains("WARNING: GETA access to a found, type got from old mcr file (u8)", Read("m_MCRGEN.log"));

            // The earlier backup is deleted first, so the check that follows sees only what the
            // -nb run did.
            File.Delete(Path.Combine(dir, "m_mcr.h.bak"));
            Run("m.c", "-nb");
            Assert.False(File.Exists(Path.Combine(dir, "m_mcr.h.bak")));
        }

        [Fact]
        public void LogListsWarnings()
        {
            // The source collects one case of each warning kind: a misnamed RUNNABLE_ID, a
            // duplicate, a misnamed ACTION_ID, a function with no matching ID, an old-style PPI
            // call, an Icsp_ call that must not be reported, the deprecated exclusive-area names
            // and an lv_ variable.
            Run(Write("w.c", @"#define RUNNABLE_ID BadName
#define RUNNABLE_ID RUNNABLE_ID_w_Run
#define RUNNABLE_ID RUNNABLE_ID_w_Run
#define ACTION_ID Wrong
void orphan(void)
{
    Oldppi(1);
    Icsp_run(1);
    EnterExclAr_a();
    ExitExclAr_a();
    GETA_lv_on();
}
"));
            var log = Read("w_MCRGEN.log");

            Assert.Contains("RUNABLE_ID BadName not consistant with naming rules", log);
            Assert.Contains("Dupplicate RUNABLE_ID RUNNABLE_ID_w_Run found in the code", log);
            Assert.Contains("ACTION_ID Wrong not consistant with naming rules", log);
            Assert.Contains("RUNNABLE_ID/ACTION_ID for detected function orphan not found defined in the code", log);
            Assert.Contains("Old style PPI detected inside the C file: Oldppi.", log);
            Assert.DoesNotContain("Icsp_run", log);
            Assert.Contains("WARNING: Exclusive Area  with deprecated naming (EnterExclAr_a) found", log);
            Assert.Contains("WARNING: Exclusive Area  with deprecated naming (ExitExclAr_a) found", log);
            // For the lv_on name the tool infers the type flag and writes it into the header as
            // well as the log.
            Assert.Contains("WARNING: GETA access to lv_on found, type is inferred flag", log);
            Assert.Contains("#define GETA_lv_on() ((const flag* const) lv_on)", Read("w_mcr.h"));
        }

        [Fact]
        public void LogWithoutWarningsIsWrittenUnlessNl()
        {
            // With -nl the header is still generated but no log file is written.
            Run(Write("m.c", CleanCode), "-nl");
            Assert.True(File.Exists(Path.Combine(dir, "m_mcr.h")));
            Assert.False(File.Exists(Path.Combine(dir, "m_MCRGEN.log")));

            Run("m.c");
            // Without -nl, a run on clean source writes a log holding only this line.
            Assert.Equal("No warnings generated", Read("m_MCRGEN.log").Trim());
        }

        [Fact]
        public void NewTemplateGivesNewHeader()
        {
            // With -newtemplate the header starts with a banner of a different layout that carries
            // a $CompanyInfo keyword.
            Run(Write("m.c", CleanCode), "-newtemplate");
            Assert.StartsWith("/****", Read("m_mcr.h"));
            Assert.Contains("$CompanyInfo: EXAMPLE ELECTRONICS CORP $", Read("m_mcr.h"));
        }

        [Fact]
        public void CommandLineErrors()
        {
            Write("a.c", CleanCode);
            // Both no arguments and two arguments print the usage text, even when one of the two
            // files exists.
            Assert.Contains("Usage: MCRGen.exe", Run());
            Assert.Contains("Usage: MCRGen.exe", Run("a.c", "b.c"));
            Assert.Contains("File not found", Run("missing.c"));
            // After the three failed runs the folder holds only a.c, so a bad command line creates
            // no header, log or backup.
            Assert.Equal(new[] { "a.c" }, Array.ConvertAll(Directory.GetFiles(dir), Path.GetFileName));
        }
    }
}
