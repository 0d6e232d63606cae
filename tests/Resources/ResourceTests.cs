/*
 * Checks the Android parts' resources the way the code uses them. Regexes collect Resource.Layout,
 * Menu and Id references from each part's C# sources. Each reference is then checked against the
 * generated designer class via reflection, and against the XML files in the output's res folder.
 * SourceFiles feeds the first two tests. The last test compares AndroidManifest.xml activities
 * with the classes marked [Activity]. RepoRoot walks up from the test binaries to the folder
 * holding DortaRia.sln.
 */
using System.Reflection;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using Xunit;

namespace DortaRia.Tests.Resources
{
    /// <summary>
    /// The Android parts' resources as the code reads them: ids come from the generated
    /// _Microsoft.Android.Resource.Designer.Resource, files from the output's res/ folder (where the
    /// Android stand-in reads them), and the names from the parts' own source files.
    /// </summary>
    public class ResourceTests
    {
        /// <summary>
        /// A part without a src folder is skipped, not failed.
        /// </summary>
        static readonly string[] Parts = { "DortaRia.Droid", "DortaRia.Droid.Application", "DortaRia.Droid.Controls", "DortaRia.Mobile.Ppcc", "DortaRia.Mobile.Registers" };
        static readonly XNamespace Android = "http://schemas.android.com/apk/res/android";
        /// <summary>
        /// The lookbehind skips Android.Resource references, and spaces around the dots are
        /// allowed. For example, "Resource.Layout.main" gives ("Layout", "main").
        /// </summary>
        static readonly Regex Reference = new(@"(?<!Android\.)Resource\s*\.\s*(Layout|Menu|Id)\s*\.\s*(\w+)");

        static string RepoRoot()
        {
            var dir = new DirectoryInfo(AppContext.BaseDirectory);
            while (dir != null && !File.Exists(Path.Combine(dir.FullName, "DortaRia.sln"))) dir = dir.Parent;
            return dir?.FullName ?? throw new DirectoryNotFoundException("repository root");
        }

        /// <summary>Each source file of the Android parts with the (kind, name) resource references it makes.</summary>
        static IEnumerable<(string File, List<(string Kind, string Name)> Refs)> SourceFiles()
        {
            var root = RepoRoot();
            foreach (var part in Parts)
            {
                var src = Path.Combine(root, part, "src");
                if (!Directory.Exists(src)) continue;
                foreach (var file in Directory.GetFiles(src, "*.cs", SearchOption.AllDirectories))
                {
                    // The alias line is removed before matching; the pattern below picks up that
                    // alias's "(Id.name)" uses instead.
                    var text = File.ReadAllText(file).Replace("using Id = DortaRia.Droid.Controls.Resource.Id;", "");
                    var refs = Reference.Matches(text).Select(m => (m.Groups[1].Value, m.Groups[2].Value)).ToList();
                    // CancelableEditText names its ids through "using Id = …Resource.Id".
                    refs.AddRange(Regex.Matches(text, @"\(Id\.(\w+)\)").Select(m => ("Id", m.Groups[1].Value)));
                    // Only files with at least one reference are yielded.
                    if (refs.Count > 0) yield return (file, refs);
                }
            }
        }

        static int DesignerId(string kind, string name)
        {
            var type = typeof(_Microsoft.Android.Resource.Designer.Resource).GetNestedType(kind);
            var field = type?.GetField(name, BindingFlags.Public | BindingFlags.Static);
            // Fails with a message naming the missing resource, whether the nested type or the
            // field is absent.
            Assert.True(field != null, $"Resource.{kind}.{name} is not in the designer");
            return (int)field.GetValue(null);
        }

        static XDocument Load(string kind, string name)
        {
            // The kind is lowercased for the folder, so Layout/main maps to res/layout/main.xml.
            var path = Path.Combine(AppContext.BaseDirectory, "res", kind.ToLowerInvariant(), name + ".xml");
            Assert.True(File.Exists(path), $"no file for Resource.{kind}.{name}: {path}");
            return XDocument.Load(path);
        }

        static IEnumerable<string> DeclaredIds(XDocument doc) =>
            doc.Descendants().Select(e => (string)e.Attribute(Android + "id")).Where(v => v != null).Select(v => v.Substring(v.IndexOf('/') + 1));

        [Fact]
        public void EveryLayoutAndMenuTheCodeNamesResolvesToAFileThatParses()
        {
            var named = SourceFiles().SelectMany(f => f.Refs).Where(r => r.Kind != "Id").Distinct().ToList();
            // Requiring more than 100 guards against the regex silently matching nothing.
            Assert.True(named.Count > 100, "expected the views' layouts and menus");
            foreach (var (kind, name) in named)
            {
                Assert.NotEqual(0, DesignerId(kind, name));
                Assert.NotNull(Load(kind, name).Root);
            }
        }

        [Fact]
        public void EveryIdAViewLooksUpIsInALayoutOrMenuItInflates()
        {
            foreach (var (file, refs) in SourceFiles())
            {
                var inflated = refs.Where(r => r.Kind != "Id").Distinct().ToList();
                if (inflated.Count == 0) continue;
                // An id counts as declared if any layout or menu the same file inflates declares
                // it; files that inflate nothing are skipped.
                var declared = inflated.SelectMany(r => DeclaredIds(Load(r.Kind, r.Name))).ToHashSet();
                foreach (var id in refs.Where(r => r.Kind == "Id").Select(r => r.Name).Distinct())
                {
                    // Also asserts that the id exists in the designer.
                    DesignerId("Id", id);
                    Assert.True(declared.Contains(id), $"{Path.GetFileName(file)} looks up Resource.Id.{id}, which none of {string.Join(", ", inflated.Select(r => r.Name))} declares");
                }
            }
        }

        [Fact]
        public void ManifestDeclaresEveryActivityAndTheSplashScreenAsLauncher()
        {
            var manifest = XDocument.Load(Path.Combine(RepoRoot(), "DortaRia.Droid.Application", "AndroidManifest.xml"));
            var application = manifest.Root.Element("application");
            var declared = application.Elements("activity").Select(a => (string)a.Attribute(Android + "name")).ToHashSet();
            // Single fails unless exactly one activity has the LAUNCHER category.
            var launcher = application.Elements("activity").Single(a => a.Descendants("category").Any(c => (string)c.Attribute(Android + "name") == "android.intent.category.LAUNCHER"));
            Assert.Equal("DortaRia.Droid.Application.Views.SplashScreenView", (string)launcher.Attribute(Android + "name"));

            var root = RepoRoot();
            foreach (var file in Parts.Select(p => Path.Combine(root, p, "src")).Where(Directory.Exists).SelectMany(d => Directory.GetFiles(d, "*.cs", SearchOption.AllDirectories)))
            {
                var text = File.ReadAllText(file);
                // Takes the first namespace in the file, either block or file-scoped.
                var ns = Regex.Match(text, @"namespace\s+([\w.]+)").Groups[1].Value;
                // Matches an [Activity …] attribute directly before a public, optionally partial,
                // class; its full name must be declared in the manifest.
                foreach (Match m in Regex.Matches(text, @"\[Activity\b[^\]]*\]\s*public\s+(?:partial\s+)?class\s+(\w+)"))
                    Assert.Contains(ns + "." + m.Groups[1].Value, declared);
            }
        }
    }
}
