// Stand-in for the host program's device and function manager: only what src/ and the example
// call. The host's topology and device view are not rebuilt.
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ArchitectureLayer.Architecture;
using DD.FM.Architecture;
using GUILibraryInterfaces.DialogBox;
using ParametersManager.Valorizations;

namespace DD.SysDev.Device
{
    public class SystemDeviceBrick : IArchitectureElement
    {
        public FunctionsManagerBrick functionManager;

        public Kernel Kernel { get; } = new Kernel();
        public ParametersNode ParametersManager { get; } = new ParametersNode();
        public bool ModeChangingBetweenStandardAndExpert { get; set; }
        public bool IsTopologyInitialized { get; private set; }

        public void ApplyTopology(bool value) => IsTopologyInitialized = true;
    }
}

// No called type belongs in these two: they only make the namespaces that src/ names exist.
namespace DD.SysDev.Architecture { internal static class NamespacePlaceholder { } }
namespace DD.SysDev.Object { internal static class NamespacePlaceholder { } }

namespace DD.FM.Architecture
{
    public class FunctionsManagerBrick
    {
        private readonly Dictionary<string, Func<PSDialogBoxStandard>> dialogs = new Dictionary<string, Func<PSDialogBoxStandard>>();

        /// <summary>Keyed "group/function/state".</summary>
        public Dictionary<string, string> FunctionStates { get; } = new Dictionary<string, string>();

        public void RegisterDialogBox<T>(string name) where T : PSDialogBoxStandard, new() => dialogs[name] = () => new T();

        /// <summary>Shows the dialog modally: its Result on OK, null on Cancel.</summary>
        public object[] DisplayComplexDialogBox(string name, object[] userData)
        {
            using (PSDialogBoxStandard dialog = dialogs[name]())
            {
                dialog.SetUserData(userData);
                return dialog.ShowDialog() == DialogResult.OK ? (object[])dialog.Result : null;
            }
        }

        public void ChangeFunctionState(string group, string function, string state, string value) => FunctionStates[group + "/" + function + "/" + state] = value;
    }
}
