using System;

namespace IxmeFen.Defines;

/// <summary>The image folder whose pictures show an enum's values.</summary>
[AttributeUsage(AttributeTargets.Enum, AllowMultiple = false)]
public sealed class ImageFolderAttribute(string folder) : Attribute
{
    public string Folder { get; } = folder;
}
