// Stand-in for the vault server (the vault server and client cannot be had here): the one XML file
// that holds the server, its users and its vaults. CYVIREL_VAULTS names the file; unset, it is a
// working copy in the user's local application data folder, made on first use from the sample
// shipped beside this assembly. Every change is written back to the file it read.
using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace CyviRelAPI;

internal sealed class VaultStore
{
    /// <summary>One lock for all data: class maps search on worker threads.</summary>
    internal static readonly object Sync = new object();
    private static VaultStore _current;

    internal readonly string Path;
    internal readonly XElement Root;

    private VaultStore(string path)
    {
        Path = path;
        Root = XDocument.Load(path).Root;
    }

    internal static VaultStore Open()
    {
        lock (Sync)
        {
            string path = Environment.GetEnvironmentVariable("CYVIREL_VAULTS");
            if (string.IsNullOrEmpty(path))
            {
                path = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "CyviRel", "Vaults.xml");
                if (!File.Exists(path))
                {
                    Directory.CreateDirectory(System.IO.Path.GetDirectoryName(path));
                    File.Copy(System.IO.Path.Combine(System.IO.Path.GetDirectoryName(typeof(VaultStore).Assembly.Location), "SampleVault.xml"), path);
                }
            }
            if (_current == null || _current.Path != System.IO.Path.GetFullPath(path))
                _current = new VaultStore(System.IO.Path.GetFullPath(path));
            return _current;
        }
    }

    internal void Save()
    {
        lock (Sync) Root.Document.Save(Path);
    }

    /// <summary>Temporary search views, kept for this run.</summary>
    internal readonly System.Collections.Generic.List<View> Views = new System.Collections.Generic.List<View>();

    internal string Address => (string)Root.Attribute("address") ?? "localhost";
    internal string Port => (string)Root.Attribute("port") ?? "2266";

    internal XElement User(int id) => Root.Elements("User").FirstOrDefault(u => (int)u.Attribute("id") == id);

    internal XElement User(string name) =>
        Root.Elements("User").FirstOrDefault(u => string.Equals((string)u.Attribute("name"), name, StringComparison.OrdinalIgnoreCase));
}
