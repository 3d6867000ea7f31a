using System;

namespace Mivoza.Pdf.Render.NetCore
{
    /// <summary>
    /// Marker attribute whose constructor ignores its argument, so applying it stores nothing.
    /// </summary>
    internal class AssemblyInfoAttribute : Attribute
    {
        public AssemblyInfoAttribute(string str)
        {
        }
    }
}
