/*
 * Generates C# source for proxy classes of every public service contract in a contracts assembly
 * and compiles it in memory. GenerateProxyAssembly collects the contracts and compiles,
 * AppendProxy writes one class per contract, and TypeName turns runtime types into
 * global-qualified source names so the generated code needs no using directives.
 */
using System;
using System.CodeDom.Compiler;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.ServiceModel;
using System.Text;
using Microsoft.CSharp;

namespace Lanlavik.ServiceModel.Runtime.Proxies
{
    /// <summary>
    /// Génère en mémoire l'assembly des proxies d'une assembly de contrats : pour chaque contrat
    /// [ServiceContract] "I", une classe "I_Proxy" dérivée de ServiceProxyBase&lt;I&gt; dont chaque opération
    /// appelle BeforeCall, le canal, AfterCall, et rejoue une fois l'appel si OnExceptionCall le demande.
    /// </summary>
    internal class ServiceProxyAssemblyBuilder
    {
        internal Assembly GenerateProxyAssembly(Assembly contractsAssembly)
        {
            var code = new StringBuilder();
            // Only interfaces that carry ServiceContractAttribute themselves are proxied; nested
            // interfaces are skipped too, since IsPublic is false for nested types.
            foreach (var contract in Configuration.Internal.InProcessServiceProvider.LoadableTypes(contractsAssembly).Where(t => t.IsInterface && t.IsPublic && t.GetCustomAttributes(typeof(ServiceContractAttribute), false).Length > 0))
            {
                AppendProxy(code, contract);
            }

            var parameters = new CompilerParameters { GenerateInMemory = true };
            // The generated source names types from the contracts assembly, from this assembly
            // (ServiceProxyBase, ClientContextBase, ServiceProvider), from System.ServiceModel and
            // from System.Runtime.Serialization, so each of them must be referenced.
            parameters.ReferencedAssemblies.Add(contractsAssembly.Location);
            parameters.ReferencedAssemblies.Add(typeof(ServiceProxyAssemblyBuilder).Assembly.Location);
            parameters.ReferencedAssemblies.Add(typeof(ChannelFactory).Assembly.Location);
            parameters.ReferencedAssemblies.Add(typeof(System.Runtime.Serialization.DataContractAttribute).Assembly.Location);
            parameters.ReferencedAssemblies.Add("System.dll");

            using (var provider = new CSharpCodeProvider())
            {
                var results = provider.CompileAssemblyFromSource(parameters, code.ToString());
                if (results.Errors.HasErrors)
                {
                    // Only the first compiler error is put into the message.
                    throw new InvalidOperationException("Proxy generation failed for " + contractsAssembly.GetName().Name + ": " + results.Errors[0]);
                }

                return results.CompiledAssembly;
            }
        }

        private static void AppendProxy(StringBuilder code, Type contract)
        {
            string contractName = TypeName(contract);
            code.AppendFormat(CultureInfo.InvariantCulture, "namespace {0} {{\n", contract.Namespace);
            // Each class goes into its contract's namespace and is named after it, for example
            // IApplicationDirectoryServiceV1_Proxy; the constructor passes its four arguments
            // straight to the base.
            code.AppendFormat(CultureInfo.InvariantCulture, "public class {0}_Proxy : global::Lanlavik.ServiceModel.Runtime.Proxies.ServiceProxyBase<{1}>, {1} {{\n", contract.Name, contractName);
            code.AppendFormat(CultureInfo.InvariantCulture, "public {0}_Proxy(string endpointConfigurationName, string wcfFileConfig, global::Lanlavik.ServiceModel.ClientContextBase context, global::Lanlavik.ServiceModel.ServiceProvider serviceProvider) : base(endpointConfigurationName, wcfFileConfig, context, serviceProvider) {{ }}\n", contract.Name);
            // Methods of inherited interfaces are included because the class must implement them
            // too; each is written as an explicit implementation qualified by its declaring
            // interface, so same-named methods from two interfaces do not clash.
            foreach (var method in new[] { contract }.Concat(contract.GetInterfaces()).SelectMany(i => i.GetMethods()))
            {
                var parameters = method.GetParameters();
                // out is tested first because out parameters are also by-ref; a by-ref type such
                // as Int32& is replaced by its element type so the written name has no '&'.
                string signature = string.Join(", ", parameters.Select(p => (p.IsOut ? "out " : p.ParameterType.IsByRef ? "ref " : string.Empty) + TypeName(p.ParameterType.IsByRef ? p.ParameterType.GetElementType() : p.ParameterType) + " " + p.Name));
                string arguments = string.Join(", ", parameters.Select(p => (p.IsOut ? "out " : p.ParameterType.IsByRef ? "ref " : string.Empty) + p.Name));
                bool isVoid = method.ReturnType == typeof(void);
                string call = (isVoid ? string.Empty : "return ") + "InnerInterface." + method.Name + "(" + arguments + ");";
                // For GetFullCartography of IApplicationDirectoryServiceV1 this writes roughly
                // "global::...SimpleBusinessResult<global::...ExternalServicesCartographyV1>
                // global::Lanlavik.ServiceModel.ApplicationDirectory.IApplicationDirectoryServiceV1.GetFullCartography()
                // {".
                code.AppendFormat(CultureInfo.InvariantCulture, "{0} {1}.{2}({3}) {{\n", isVoid ? "void" : TypeName(method.ReturnType), TypeName(method.DeclaringType), method.Name, signature);
                code.AppendFormat(CultureInfo.InvariantCulture, "BeforeCall(\"{0}\");\n", method.Name);
                code.Append("try {\n");
                code.Append("try { " + call + " }\n");
                // A FaultException is a reply from the service and is never retried; its catch
                // must come before the general one, which would otherwise take it.
                code.Append("catch (global::System.ServiceModel.FaultException fex) { OnFaultException(fex); throw; }\n");
                // Any other exception is retried once when OnExceptionCall returns true; a failure
                // of the retry goes to OnExceptionSecondCall and is rethrown, while the finally
                // still runs AfterCall exactly once.
                code.Append("catch (global::System.Exception ex) { if (!OnExceptionCall(ex)) throw; try { " + call + " } catch (global::System.Exception ex1) { OnExceptionSecondCall(ex1); throw; } }\n");
                code.AppendFormat(CultureInfo.InvariantCulture, "}} finally {{ AfterCall(\"{0}\"); }}\n", method.Name);
                code.Append("}\n");
            }

            code.Append("}\n}\n");
        }

        private static string TypeName(Type type)
        {
            // Generic names drop the arity suffix and recurse into the arguments:
            // Collection<string> becomes
            // global::System.Collections.ObjectModel.Collection<global::System.String>.
            if (type.IsGenericType)
            {
                string name = type.GetGenericTypeDefinition().FullName;
                name = name.Substring(0, name.IndexOf('`'));
                return "global::" + name.Replace('+', '.') + "<" + string.Join(", ", type.GetGenericArguments().Select(TypeName)) + ">";
            }

            if (type.IsArray)
            {
                // The rank gives the number of commas: a two-dimensional int array becomes
                // global::System.Int32[,].
                return TypeName(type.GetElementType()) + "[" + new string(',', type.GetArrayRank() - 1) + "]";
            }

            // FullName marks nested types with '+', which C# source writes as '.'.
            return "global::" + type.FullName.Replace('+', '.');
        }
    }
}
