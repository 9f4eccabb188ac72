// Stand-in for the vault client (the vault client cannot be had here): it lists the vaults of the
// stand-in's data file and binds to them as the vault's client user.
using System;
using System.Xml.Linq;

namespace CyviRelAPI;

public class CyviRelClientApplication : IMFilesClientApplication
{
    public VaultConnections GetVaultConnections()
    {
        VaultStore store = VaultStore.Open();
        var connections = new VaultConnections();
        lock (VaultStore.Sync)
            foreach (XElement vault in store.Root.Elements("Vault"))
                connections.Add(-1, new VaultConnection(store, vault));
        return connections;
    }
}

public class VaultConnection
{
    private readonly VaultStore _store;
    private readonly XElement _vault;

    internal VaultConnection(VaultStore store, XElement vault)
    {
        _store = store;
        _vault = vault;
    }

    public string Name => (string)_vault.Attribute("name");
    public string ServerVaultGUID => (string)_vault.Attribute("guid");

    public Vault BindToVault(IntPtr ParentWindow, bool CanLogIn, bool ReturnNULLIfCancelledByUser) => new Vault(_store, _vault);

    public Vault BindToVault(int ParentWindow, bool CanLogIn, bool ReturnNULLIfCancelledByUser) => BindToVault((IntPtr)ParentWindow, CanLogIn, ReturnNULLIfCancelledByUser);
}
