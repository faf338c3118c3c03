// Makes the copy of xsp4.exe that xsp4.sh runs: its references to the classes of Mono.Security.Protocol.Tls
// are pointed at XspTls.dll (XspTls.cs) instead of Mono.Security, which no longer holds them.
using System.Linq;
using Mono.Cecil;

static class Patch
{
    static void Main(string[] args)
    {
        var resolver = new DefaultAssemblyResolver();
        resolver.AddSearchDirectory("/usr/lib/mono/4.5");
        var module = ModuleDefinition.ReadModule(args[0], new ReaderParameters { AssemblyResolver = resolver });
        var tls = new AssemblyNameReference("XspTls", new System.Version(0, 0, 0, 0));
        module.AssemblyReferences.Add(tls);
        foreach (var type in module.GetTypeReferences().Where(t => t.Namespace == "Mono.Security.Protocol.Tls"))
            type.Scope = tls;
        // Unsigned now: the web application's domain must load this copy (through MONO_PATH), not the GAC's.
        module.Assembly.Name.PublicKey = null;
        module.Attributes &= ~ModuleAttributes.StrongNameSigned;
        module.Write(args[1]);
    }
}
