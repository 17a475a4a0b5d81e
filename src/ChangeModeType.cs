/*
 * Runs a service that switches a drive between standard and expert mode. BeforeRun looks up the
 * function manager. ExecuteFunction reads the current mode and shows the ChangeModeType dialog
 * with it. On a changed answer it writes YES or NO into the temporary topology, applies the
 * topology and waits for initialisation. AfterRun clears the function manager reference, so
 * ExecuteFunction relies on BeforeRun having run first.
 */
using System;
using DD.FM.Architecture;
using ArchitectureLayer.Architecture;
using DD.SysDev.Architecture;
using DD.SysDev.Device;
using DD.SysDev.Object;
using ParametersManager.Valorizations.Attributes;
using ParametersManager;
using ParametersManager.Valorizations;
using ArchitectureLayer.Services;
using ATV71FunctionsTools;

using GUILibraryInterfaces.Common.PropertyModel;

namespace ATV71ChangeModeType
{
    public class ChangeModeType : FunctionService
    {
        // used identifiants
        private const string _FunctionModelId = "ChangeModeTypeService";
        /// <summary>
        /// service identifiant 
        /// </summary>
        private const string _ServiceId = "ChangeModeTypeService";


        /// <summary>
        /// System device attribute on which the function is applied 
        /// </summary>
        private readonly SystemDeviceBrick systemDevice;

        /// <summary>
        /// Function manager
        /// </summary>
        private FunctionsManagerBrick functionManager;

        /// <summary>
        /// ChangeModeType function constructor : FunctionService
        /// </summary>
        /// <param name="serviceOwner"></param>
        public ChangeModeType(IArchitectureElement serviceOwner)
            : base(_FunctionModelId, _ServiceId, serviceOwner)
        {
            // The cast throws if the owner is not a SystemDeviceBrick.
            this.systemDevice = (SystemDeviceBrick)serviceOwner;
        }

        public override bool BeforeRun(params object[] arguments)
        {
            this.functionManager = this.systemDevice.Kernel.ElementsProvider.GetElement<FunctionsManagerBrick>("ATV61#FunctionModule#FunctionModule.DD.UserFunctions");

            return base.BeforeRun(arguments);
        }

        protected override bool ExecuteFunction()
        {
            IAttribute expertStandardModeAttribute = this.systemDevice.ParametersManager.GetModel("Topology").GetConfiguration("System_Current").GetSubConfiguration("Drive_Current").GetParameter("Drive_Identification").GetAttribute("Drive_IsStandardMode");

            if (expertStandardModeAttribute != null)
            {
                bool expertStandardMode = false;

                // Any value other than YES, compared ignoring case, counts as expert mode, so the
                // dialog opens with Expert checked.
                if (expertStandardModeAttribute.AsString().Equals("YES", StringComparison.OrdinalIgnoreCase)) expertStandardMode = true;

                object[] res = this.functionManager.DisplayComplexDialogBox("ChangeModeType", new object[] { expertStandardMode });

                // A null result or a non-bool first element leaves the mode untouched.
                if ((res != null) && (res[0] is bool))
                {
                    IAttribute expertStandardModeAttributeTemp = this.systemDevice.ParametersManager.GetModel("Topology").GetConfiguration("System_Temp").GetSubConfiguration("Drive_Temp").GetParameter("Drive_Identification").GetAttribute("Drive_IsStandardMode");

                    // Only a changed choice triggers the write and the topology reload; picking
                    // the current mode again does nothing.
                    if (expertStandardMode != (bool)res[0])
                    {
                        if ((bool)res[0])
                        {
                            expertStandardModeAttributeTemp.ChangeFrom(this, "YES");
                        }
                        else
                        {
                            expertStandardModeAttributeTemp.ChangeFrom(this, "NO");
                        }

                        PleaseDialogBoxManager pleaseDialog = new PleaseDialogBoxManager(systemDevice);
                        pleaseDialog.LaunchWaitDialogBox();

                        this.systemDevice.ModeChangingBetweenStandardAndExpert = true;
                        this.systemDevice.ApplyTopology(false);

                        // Busy-waits on the calling thread with no timeout, spinning until the
                        // device reports IsTopologyInitialized as true.
                        do
                        {
                        } while (!this.systemDevice.IsTopologyInitialized);

                        if ((this.kernel != null) && (this.systemDevice != null))
                        {
                            // The scope tab and the Oscilloscope function are hidden only on a
                            // switch to standard mode; a switch to expert changes neither.
                            if ((bool)res[0] == true)
                            {
                                this.kernel.ServicesManager.ExecuteInternalService(@"DeviceView.TabsPanel.ChangeVisibilityOfTab", "System", "ScopeTabPage", false);
                                systemDevice.functionManager.ChangeFunctionState("SystemFunctions", "Oscilloscope", "Status.hidden", "true");
                            }
                        }

                        pleaseDialog.CloseWaitDialogBox();
                    }
                }
            }

            // Returns true whether or not the attribute was found, the dialog answered or the mode
            // changed.
            return true;
        }

        public override object[] AfterRun(bool interupted, params object[] arguments)
        {
            // Without this reference, a later ExecuteFunction needs BeforeRun to fetch it again.
            this.functionManager = null;
            return base.AfterRun(interupted, arguments);
        }
    }


}
