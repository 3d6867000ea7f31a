using System.Reflection;
using System.Reflection.Emit;
using System.Runtime.Loader;

/// <summary>
/// Test helper: WPF's assemblies do not run on this test host. Where a tested class only names a WPF type (a base class,
/// an enum property), the host gets an in-memory stand-in assembly of that name that holds just those types, empty.
/// </summary>
static class WpfStandIn
{
    public static void Resolve(string assemblyName, string[] classes, string[] enums = null)
    {
        var standIn = new Lazy<Assembly>(() =>
        {
            var builder = new PersistedAssemblyBuilder(new AssemblyName(assemblyName + ", Version=10.0.0.0"), typeof(object).Assembly);
            var module = builder.DefineDynamicModule(assemblyName);
            foreach (var name in classes)
                module.DefineType(name, TypeAttributes.Public | TypeAttributes.Class).CreateType();
            foreach (var name in enums ?? [])
                module.DefineEnum(name, TypeAttributes.Public, typeof(int)).CreateType();
            var raw = new MemoryStream();
            builder.Save(raw);
            raw.Position = 0;
            return new AssemblyLoadContext(assemblyName).LoadFromStream(raw);
        });
        AssemblyLoadContext.Default.Resolving += (context, name) => name.Name == assemblyName ? standIn.Value : null;
    }
}
