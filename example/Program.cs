// Does the host program's part, and no more: sets a drive up as the host would and runs the
// mode change on it, so that the real dialog opens for the user.
using System;
using DD.FM.Architecture;
using DD.SysDev.Device;
using ParametersManager.Valorizations.Attributes;

namespace ATV71ChangeModeType.Example
{
    public static class Program
    {
        /// <summary>A system device whose current and temporary Drive_IsStandardMode are both mode.</summary>
        public static SystemDeviceBrick CreateDevice(string mode)
        {
            SystemDeviceBrick device = new SystemDeviceBrick();
            foreach (string configuration in new[] { "Current", "Temp" })
                device.ParametersManager.Add("Topology").Add("System_" + configuration).Add("Drive_" + configuration).Add("Drive_Identification").AddAttribute("Drive_IsStandardMode", mode);
            device.functionManager = new FunctionsManagerBrick();
            device.functionManager.RegisterDialogBox<ATV71ChangeModeType>("ChangeModeType");
            device.Kernel.ElementsProvider.AddElement("ATV61#FunctionModule#FunctionModule.DD.UserFunctions", device.functionManager);
            return device;
        }

        /// <summary>Drive_IsStandardMode of the configuration "Current" or "Temp".</summary>
        public static IAttribute Mode(SystemDeviceBrick device, string configuration)
        {
            return device.ParametersManager.GetModel("Topology").GetConfiguration("System_" + configuration).GetSubConfiguration("Drive_" + configuration).GetParameter("Drive_Identification").GetAttribute("Drive_IsStandardMode");
        }

        [STAThread]
        public static int Main(string[] args)
        {
            if (args.Length != 1)
            {
                Console.Error.WriteLine("usage: ChangeModeTypeExample.exe YES|NO");
                return 2;
            }
            SystemDeviceBrick device = CreateDevice(args[0]);
            new ChangeModeType(device).Run();

            device.functionManager.FunctionStates.TryGetValue("SystemFunctions/Oscilloscope/Status.hidden", out string hidden);
            Console.WriteLine("current mode: " + Mode(device, "Current").AsString() + ", temporary mode: " + Mode(device, "Temp").AsString());
            Console.WriteLine("mode changing: " + device.ModeChangingBetweenStandardAndExpert + ", Oscilloscope hidden: " + hidden);
            Console.WriteLine("services executed: " + string.Join("; ", device.Kernel.ServicesManager.Executed));
            return 0;
        }
    }
}
