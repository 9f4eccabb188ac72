// Stand-in for the vault API (the vault server and client cannot be had here): the vault's
// structure as the stand-in's data file defines it, plus the objects that name versions.
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;

namespace CyviRelAPI;

/// <summary>The built-in property ids that the stand-in's objects carry.</summary>
public enum MFBuiltInPropertyDef
{
    MFBuiltInPropertyDefNameOrTitle = 0,
    MFBuiltInPropertyDefCreated = 20,
    MFBuiltInPropertyDefLastModified = 21,
    MFBuiltInPropertyDefLastModifiedBy = 23,
    MFBuiltInPropertyDefCreatedBy = 25,
    MFBuiltInPropertyDefWorkflow = 38,
    MFBuiltInPropertyDefState = 39,
    MFBuiltInPropertyDefClass = 100
}

internal static class Icons
{
    /// <summary>Missing art: a blank, transparent PNG of the asked size.</summary>
    internal static byte[] BlankPNG(int width, int height)
    {
        using (var bmp = new Bitmap(Math.Max(width, 1), Math.Max(height, 1)))
        using (var ms = new MemoryStream())
        {
            bmp.Save(ms, ImageFormat.Png);
            return ms.ToArray();
        }
    }
}

public class ObjType : IObjectType
{
    public int ID { get; set; }
    public string NameSingular { get; set; }
    public bool HasOwnerType { get; set; }
    public int OwnerType { get; set; }
    public int OwnerPropertyDef { get; set; }
    /// <summary>
    /// In this stub the icon is always a blank transparent PNG, whereas the library gives the
    /// object type's own icon.
    /// </summary>
    public byte[] GetIconAsPNG(int Width, int Height) => Icons.BlankPNG(Width, Height);
}

public class ObjectClass : IObjectClass
{
    public int ID { get; set; }
    public string Name { get; set; }
    public AssociatedPropertyDefs AssociatedPropertyDefs { get; set; } = new AssociatedPropertyDefs();
    public int Workflow { get; set; }
    public int ObjectType { get; set; }
}

public class AssociatedPropertyDef
{
    public int PropertyDef { get; set; }
}

public class PropertyDef
{
    public int ID { get; set; }
    public string Name { get; set; }
    public MFDataType DataType { get; set; }
    public int ValueList { get; set; }
    public bool AllObjectTypes { get; set; } = true;
    public int ObjectType { get; set; }
}

public class ValueListItem
{
    public int ID { get; set; }
    public string Name { get; set; }
    public int ValueListID { get; set; }
    /// <summary>Every item has an icon: the blank one.</summary>
    public byte[] Icon => GetIconAsPNG(16, 16);
    public byte[] GetIconAsPNG(int Width, int Height) => Icons.BlankPNG(Width, Height);
}

public class Workflow
{
    public int ID { get; set; }
    public string Name { get; set; }
}

public class State
{
    public int ID { get; set; }
    public string Name { get; set; }
}

public class ObjID
{
    public int Type { get; set; }
    public int ID { get; set; }
}

public class ObjVer
{
    public ObjID ObjID { get; set; } = new ObjID();
    public int Type => ObjID.Type;
    public int ID => ObjID.ID;
    public int Version { get; set; }
}

public class ObjectVersion
{
    public ObjVer ObjVer { get; internal set; }
    public string Title { get; internal set; }
    /// <summary>Whether the object is checked out now, whichever of its versions this is.</summary>
    public bool ObjectCheckedOut { get; internal set; }
    public bool ObjectCheckedOutToThisUser { get; internal set; }
}

public class ObjectVersionAndProperties
{
    public Vault Vault { get; internal set; }
    public ObjectVersion VersionData { get; internal set; }
    public PropertyValues Properties { get; internal set; }
}

public class ObjectCreationInfo
{
    internal int ObjectType;
    /// <summary>
    /// In this stub HasFiles is dropped and only the type is kept, whereas the library's
    /// SetObjectType records both values.
    /// </summary>
    public void SetObjectType(int ObjectType, bool HasFiles) => this.ObjectType = ObjectType;
}

public class ObjectWindowResult : IObjectWindowResult
{
    public MFObjectWindowResultCode Result { get; internal set; }
}

public class AccessControlList { }

public class SessionInfo
{
    public bool CanManageCommonViews { get; internal set; }
}
