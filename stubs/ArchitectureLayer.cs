// Stand-in for the host program's architecture layer: only what src/ and the example call.
using System.Collections.Generic;
using ArchitectureLayer.Architecture;

namespace ArchitectureLayer.Architecture
{
    public interface IArchitectureElement
    {
        Kernel Kernel { get; }
    }

    public class Kernel
    {
        public ElementsProvider ElementsProvider { get; } = new ElementsProvider();
        public ServicesManager ServicesManager { get; } = new ServicesManager();
    }

    public class ElementsProvider
    {
        private readonly Dictionary<string, object> elements = new Dictionary<string, object>();

        public void AddElement(string id, object element) => elements[id] = element;

        public T GetElement<T>(string id) where T : class => elements.TryGetValue(id, out var element) ? element as T : null;
    }

    /// <summary>The host's device view is not rebuilt: each call is kept as "name(arguments)".</summary>
    public class ServicesManager
    {
        public List<string> Executed { get; } = new List<string>();

        public void ExecuteInternalService(string name, params object[] arguments) => Executed.Add(name + "(" + string.Join(", ", arguments) + ")");
    }
}

namespace ArchitectureLayer.Services
{
    public abstract class FunctionService
    {
        protected readonly Kernel kernel;

        protected FunctionService(string functionModelId, string serviceId, IArchitectureElement serviceOwner)
        {
            kernel = serviceOwner.Kernel;
        }

        /// <summary>How the host runs a service.</summary>
        public object[] Run(params object[] arguments)
        {
            bool done = BeforeRun(arguments) && ExecuteFunction();
            return AfterRun(!done, arguments);
        }

        public virtual bool BeforeRun(params object[] arguments) => true;

        protected abstract bool ExecuteFunction();

        public virtual object[] AfterRun(bool interupted, params object[] arguments) => arguments;
    }
}
