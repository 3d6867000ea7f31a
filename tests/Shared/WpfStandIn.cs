using System.Reflection;
using System.Reflection.Emit;
using System.Runtime.Loader;

/// <summary>
/// Test helper: WPF's assemblies do not run on this test host. Where a tested class only names a WPF type (a base class,
/// an enum property) or calls a WPF member on a path that does no WPF work, the host gets an in-memory stand-in assembly
/// of that name that holds just those types, empty, and those members, each giving back its type's default (null, false).
/// A member is "[static ]Type.Name(ArgType,...) ReturnType", with full type names.
/// </summary>
static class WpfStandIn
{
    /// <summary>The editors' view-models: WPF DependencyObjects (VMBase) whose lists ask WPF for a dispatcher, with no application.</summary>
    public static void ResolveViewModelHost()
    {
        Resolve("WindowsBase", ["System.Windows.DependencyObject", "System.Windows.Threading.Dispatcher", "System.Windows.Threading.DispatcherObject"], ["System.Windows.Input.Key"],
            ["static System.Windows.Threading.Dispatcher.FromThread(System.Threading.Thread) System.Windows.Threading.Dispatcher",
             "System.Windows.Threading.Dispatcher.CheckAccess() System.Boolean", "System.Windows.Threading.Dispatcher.Invoke(System.Action) System.Void",
             "System.Windows.Threading.DispatcherObject.get_Dispatcher() System.Windows.Threading.Dispatcher"]);
        Resolve("PresentationFramework", ["System.Windows.Application"], [], ["static System.Windows.Application.get_Current() System.Windows.Application"]);
    }

    public static void Resolve(string assemblyName, string[] classes, string[] enums = null, string[] members = null)
    {
        var standIn = new Lazy<Assembly>(() =>
        {
            var builder = new PersistedAssemblyBuilder(new AssemblyName(assemblyName + ", Version=10.0.0.0"), typeof(object).Assembly);
            var module = builder.DefineDynamicModule(assemblyName);
            var types = classes.ToDictionary(name => name, name => module.DefineType(name, TypeAttributes.Public | TypeAttributes.Class));
            foreach (var name in enums ?? [])
                module.DefineEnum(name, TypeAttributes.Public, typeof(int)).CreateType();
            Type TypeOf(string name) => types.TryGetValue(name, out var own) ? own : Type.GetType(name, true);
            foreach (var member in members ?? [])
            {
                var parts = member.Split([' ', '(', ')', ','], StringSplitOptions.RemoveEmptyEntries);
                bool isStatic = parts[0] == "static";
                var name = parts[isStatic ? 1 : 0];
                var method = types[name[..name.LastIndexOf('.')]].DefineMethod(name[(name.LastIndexOf('.') + 1)..],
                    MethodAttributes.Public | (isStatic ? MethodAttributes.Static : 0), TypeOf(parts[^1]), parts[(isStatic ? 2 : 1)..^1].Select(TypeOf).ToArray());
                var il = method.GetILGenerator();
                if (method.ReturnType != typeof(void))
                    il.Emit(OpCodes.Ldloc, il.DeclareLocal(method.ReturnType));
                il.Emit(OpCodes.Ret);
            }
            foreach (var type in types.Values)
                type.CreateType();
            var raw = new MemoryStream();
            builder.Save(raw);
            raw.Position = 0;
            return new AssemblyLoadContext(assemblyName).LoadFromStream(raw);
        });
        AssemblyLoadContext.Default.Resolving += (context, name) => name.Name == assemblyName ? standIn.Value : null;
    }
}
