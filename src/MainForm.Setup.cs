/*
 * Moves the device setup between sdrCore.Setup and the setup tab's controls in both directions,
 * and tracks whether the two match. PopulateSetupFields fills the controls from the setup and
 * shows or hides groups by setup version and device type. While it runs, inhibitChangeDetect is
 * held true so the control events it fires are not counted as edits. Control events go through
 * OnClick and OnChange, which compare every control and both sensor dialogs with sdrCore.Setup and
 * switch the three status icons and labels between in-sync and changed. OnSendSetup builds a new
 * Setup from a copy of the current one plus the control values, sends it, offers calibration if
 * the device reports its stage unset, then refreshes the fields.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Garvevex.SDRComm;

namespace Garvevex.SDRCommPC
{
    public partial class MainForm
    {
        /// <summary>
        /// Fills every setup control from sdrCore.Setup, with a few from sdrCore.Status, and ends
        /// with the setup marked in sync. The order matters: list contents and visibility are set
        /// before the selected indexes that depend on them.
        /// </summary>
        private void PopulateSetupFields()
        {
            // Assigning Text, Checked and SelectedIndex below raises the control events wired to
            // OnChange. This flag makes OnChange return at once, so loading the device's own
            // values does not mark the setup as changed. It is cleared again at the end of the
            // method.
            inhibitChangeDetect = true;

            // Rebuilds the device-type choices on each call. Stage is always offered, and the
            // version checks below add more. For example, version 0x22 with the analog option
            // lists Stage, Discharge and ADTS, while version 0x0F lists only Stage and disables
            // the change-type menu.
            deviceSelectDlg.cbDevice.Items.Clear();
            deviceSelectDlg.cbDevice.Items.Add(EDeviceTypes.Stage.ToString());

            // Setup versions below 0x10 cannot change device type, so the menu item is disabled in
            // the else branch.
            if ( sdrCore.Setup.Version >= 0x10 )
            {
                menuToolsChangeDeviceType.Enabled = true;
                deviceSelectDlg.cbDevice.Items.Add(EDeviceTypes.Discharge.ToString());
                // ADTS needs both setup version 0x20 or later and the analog option reported in
                // the device status, not just the version.
                if ( sdrCore.Setup.Version >= 0x20 && sdrCore.Status.AnalogOption )
                    deviceSelectDlg.cbDevice.Items.Add(EDeviceTypes.ADTS.ToString());
            }
            else
                menuToolsChangeDeviceType.Enabled = false;

            // These two flags come from the setup's device type and decide which groups of
            // controls are shown below. Stage is the case where both are false.
            bool adts = ( sdrCore.Setup.DeviceType == EDeviceTypes.ADTS );
            bool discharge = ( sdrCore.Setup.DeviceType == EDeviceTypes.Discharge );

            // gate stuff
            if ( adts )
            {
                // ADTS hides the units choice and enables the gate buttons. For other device types
                // those buttons are not touched here, so they keep their current enabled state.
                labelUnits.Hide();
                cbUnits.Hide();
                btnModifyGateControl.Enabled = true;
                btnMoveGate.Enabled = true;
                // Mirrors OnClick. Gate width is editable only while the gate area is not fixed.
                // The check box is set from the setup further down, so the setup is read here.
                textGateWidth.Enabled = !sdrCore.Setup.FixedGateArea;
                // The reset-volume button needs setup version 0x23 or later. For example, 0x22
                // leaves it disabled and 0x23 enables it.
                btnResetVolDelivered.Enabled = ( sdrCore.Setup.Version >= 0x23 );
            }
            else
            {
                labelUnits.Show();
                cbUnits.Show();
            }

            if ( discharge )
            {
                // A discharge device uses measuring and reference points instead of the WDID and
                // has no second sensor, so those controls are swapped.
                labelWDID.Hide();
                textWDID.Hide();
                labelMeasuringPoint.Show();
                textMeasuringPoint.Show();
                labelReferencePoint.Show();
                textReferencePoint.Show();
                checkEnableSensor2.Hide();
                btnConfigSensor2.Hide();
            }
            else
            {
                labelWDID.Show();
                textWDID.Show();
                labelMeasuringPoint.Hide();
                textMeasuringPoint.Hide();
                labelReferencePoint.Hide();
                textReferencePoint.Hide();
                // The second sensor exists only from setup version 0x20. Below that, its check box
                // and config button are hidden whatever the setup says.
                if ( sdrCore.Setup.Version < 0x20 )
                {
                    checkEnableSensor2.Hide();
                    btnConfigSensor2.Hide();
                }
                else
                {
                    checkEnableSensor2.Show();
                    btnConfigSensor2.Show();
                    // The config button follows the stored enable flag. OnClick keeps it in step
                    // with the check box after that.
                    btnConfigSensor2.Enabled = sdrCore.Setup.SecondarySensorEnable;
                }
            }

            // An Analog_Sdi_12 sensor cannot have its stage set from here. The second button also
            // requires the secondary sensor to be enabled.
            btnSetStage.Enabled = ( sdrCore.Setup.SensorType != ESensorTypes.Analog_Sdi_12 );
            // Both parts must hold. A disabled secondary sensor disables this button even when its
            // type is not Analog_Sdi_12.
            btnSetStage2.Enabled = ( sdrCore.Setup.SecondarySensorEnable && sdrCore.Setup.SensorType2 != ESensorTypes.Analog_Sdi_12 );

            // ADTS and Discharge label the reading as level, and Stage labels it as stage. Only
            // the label text changes; the same setup fields are loaded in both cases.
            if ( adts || discharge )
            {
                labelRightDigits.Text = "Level right digits:";
                labelUnits.Text = "Level units:";
            }
            else
            {
                labelRightDigits.Text = "Stage right digits:";
                labelUnits.Text = "Stage units:";
            }
            textStationName2.Text = sdrCore.Setup.StationName;
            // The interval enum value is used directly as the combo index, so the list order must
            // match EStageIntervals. Text is then set from that item so the edit portion shows it.
            cbInterval.SelectedIndex = (int)sdrCore.Setup.Interval;
            cbInterval.Text = cbInterval.Items[cbInterval.SelectedIndex].ToString();
            checkLogDailyValues.Checked = sdrCore.Setup.LogDailyValues;
            checkEnableSensor2.Checked = sdrCore.Setup.SecondarySensorEnable;
            textWDID.Text = sdrCore.Setup.WDID;
            cbBatteryType.Text = sdrCore.Setup.BatteryType.ToString();

            textRightDigits.Text = sdrCore.Setup.StageRightDigits.ToString();
            cbUnits.Text = sdrCore.Setup.StageUnits.ToString();
            textMeasuringPoint.Text = sdrCore.Setup.MeasuringPoint.ToString();
            textReferencePoint.Text = sdrCore.Setup.ReferencePoint.ToString();
            textParshallWidth.Text = sdrCore.Setup.ParshallFlumeWidth.ToString();
            textWeirCoefficient.Text = sdrCore.Setup.WeirCoefficient.ToString();
            textCoefficientA.Text = sdrCore.Setup.DischargeCoefficientA.ToString();
            textCoefficientB.Text = sdrCore.Setup.DischargeCoefficientB.ToString();
            textCoefficientC.Text = sdrCore.Setup.DischargeCoefficientC.ToString();
            textGaugeHeightShift.Text = sdrCore.Setup.GaugeHeightShift.ToString();
            checkGateAreaFixed.Checked = sdrCore.Setup.FixedGateArea;
            textGateArea.Text = sdrCore.Setup.GateArea.ToString();
            // The rating table type is also cast straight to an index, which assumes the list
            // order matches ERatingTableTypes.
            cbTableType.SelectedIndex = (int)sdrCore.Setup.RatingTableType;

            // The equation list is rebuilt first because its length depends on the setup version.
            // The index chosen below refers to positions in that rebuilt list.
            ConfigureDischargeControls();
            // When discharge calculation is off, the last entry (None) is chosen. Otherwise the
            // equation's enum value is used as the index. OnChange and SendSetup read the
            // selection back with the same rule: any index before the last means calculation is
            // enabled.
            if ( sdrCore.Setup.DischargeCalcEnabled == true )
                cbDischargeEquation.SelectedIndex = (int)sdrCore.Setup.DischargeEquation;
            else
                cbDischargeEquation.SelectedIndex = cbDischargeEquation.Items.Count - 1;
            // Called again because the selection just changed while change detection is off. This
            // sets which coefficient fields are editable for the chosen equation.
            OnDischargeEquationSelectionChange();

            // Index 0 means the target is a water level and index 1 means it is not. OnChange and
            // SendSetup use the same mapping.
            cbTarget.SelectedIndex = ( sdrCore.Setup.TargetWaterLevel == true ) ? 0 : 1;
            textDitchLevel.Text = sdrCore.Setup.MinDitchLevel.ToString();
            textStartupGateHeight.Text = sdrCore.Setup.StartupGateHeight.ToString();
            textKFactor.Text = sdrCore.Setup.KFactor.ToString();
            textDeadband.Text = sdrCore.Setup.Deadband.ToString();
            textControlInterval.Text = sdrCore.Setup.GateControlInterval.ToString();
            textGateWidth.Text = sdrCore.Setup.GateWidth.ToString();
            textMaxGateHeight.Text = sdrCore.Setup.MaxGateHeight.ToString();
            cbGateFailureAction.SelectedIndex = (int)sdrCore.Setup.GateControlFailureAction;
            // The gate description comes from live status values (control on or off, schedule,
            // readings), not from the setup fields loaded above.
            UpdateGateControlDescription();

            // sensor 1
            sensor1Dlg.SetContent();

            // sensor 2
            sensor2Dlg.SetContent();

            // setup status
            if ( sdrCore.Setup.Version <= 0x24 ) // 36 decimal
            {
                // Versions up to 0x24 can be edited here. A higher version shows a question mark
                // and disables all three send buttons, because this code does not know the newer
                // format.
                pbSetupStatus1.Image = (System.Drawing.Image)( rm.GetObject( "pbCheckBox.Image" ) );
                labelSetupStatus1.Text = "Setup is in-sync with device.";
                pbSetupStatus2.Image = (System.Drawing.Image)( rm.GetObject( "pbCheckBox.Image" ) );
                labelSetupStatus2.Text = "Setup is in-sync with device.";
                pbSetupStatus3.Image = (System.Drawing.Image)( rm.GetObject( "pbCheckBox.Image" ) );
                labelSetupStatus3.Text = "Setup is in-sync with device.";

                // The three send buttons are switched together, so checking the first one stands
                // for all three. They are turned back on only when they had been disabled.
                if ( btnSendSetup1.Enabled == false )
                {
                    btnSendSetup1.Enabled = true;
                    btnSendSetup2.Enabled = true;
                    btnSendSetup3.Enabled = true;
                }
            }
            else
            {
                pbSetupStatus1.Image = (System.Drawing.Image)( rm.GetObject( "pbQuestionMark.Image" ) );
                labelSetupStatus1.Text = "The device contains a newer setup format. Use device front panel to make changes.";
                btnSendSetup1.Enabled = false;
                pbSetupStatus2.Image = (System.Drawing.Image)( rm.GetObject( "pbQuestionMark.Image" ) );
                labelSetupStatus2.Text = "The device contains a newer setup format. Use device front panel to make changes.";
                btnSendSetup2.Enabled = false;
                pbSetupStatus3.Image = (System.Drawing.Image)( rm.GetObject( "pbQuestionMark.Image" ) );
                labelSetupStatus3.Text = "The device contains a newer setup format. Use device front panel to make changes.";
                btnSendSetup3.Enabled = false;
            }
            // The controls now match the device, so both the sync flag and change detection are
            // restored last.
            setupInSync = true;
            inhibitChangeDetect = false;
        }

        /// <summary>
        /// Rebuilds the discharge-equation list for the setup version while keeping the current
        /// choice if it is still offered. None is always last, which is the position the rest of
        /// the form tests for.
        /// </summary>
        private void ConfigureDischargeControls()
        {
            // The selection is saved before Items.Clear removes it, so it can be restored after
            // the list is refilled.
            object previousEquation = cbDischargeEquation.SelectedItem;
            cbDischargeEquation.Items.Clear();

            cbDischargeEquation.Items.Add( EDischargeEquations.Parshall );
            cbDischargeEquation.Items.Add( EDischargeEquations.Weir );
            cbDischargeEquation.Items.Add( EDischargeEquations.LinearQ );

            // Orifice and OpenChannel, with coefficient C and gate area, need version 0x20 or
            // later. The rating table group needs a version above 0x20. For example, 0x20 shows
            // the gate-area controls but not the rating table, and 0x21 shows both.
            if ( sdrCore.Setup.Version >= 0x20 )
            {
                cbDischargeEquation.Items.Add( EDischargeEquations.Orifice );
                cbDischargeEquation.Items.Add( EDischargeEquations.OpenChannel );
                textCoefficientC.Show();
                labelCoefficientC.Show();
                textGateArea.Show();
                labelGateArea.Show();
                checkGateAreaFixed.Show();
                if ( sdrCore.Setup.Version > 0x20 )
                    gbRatingTable.Show();
            }
            else
            {
                textCoefficientC.Hide();
                labelCoefficientC.Hide();
                textGateArea.Hide();
                labelGateArea.Hide();
                checkGateAreaFixed.Hide();
                gbRatingTable.Hide();
            }

            // None is added last on every path. Its index is then Items.Count - 1, which
            // PopulateSetupFields, OnChange and SendSetup all use as the "no discharge
            // calculation" position.
            cbDischargeEquation.Items.Add( EDischargeEquations.None );
            // A ComboBox keeps its current selection when SelectedItem is set to an object that is
            // not in the list. Selecting None first makes it the fallback when the saved choice is
            // null or no longer offered, for example Orifice after the list shrinks below version
            // 0x20.
            cbDischargeEquation.SelectedItem = EDischargeEquations.None;
            cbDischargeEquation.SelectedItem = previousEquation;

            // Updates which fields are enabled for whatever the selection ended up being.
            OnDischargeEquationSelectionChange();
        }

        /// <summary>
        /// Enables only the inputs the selected equation uses. The combo index is cast straight to
        /// EDischargeEquations, so this relies on list positions matching the enum's values.
        /// </summary>
        private void OnDischargeEquationSelectionChange()
        {
            switch ( (EDischargeEquations)cbDischargeEquation.SelectedIndex )
            {
                case EDischargeEquations.Parshall:
                    textParshallWidth.Enabled = true;
                    textWeirCoefficient.Enabled = false;
                    textCoefficientA.Enabled = false;
                    textCoefficientB.Enabled = false;
                    textCoefficientC.Enabled = false;
                    // The gauge-height shift is editable for every real equation and disabled only
                    // in the default case.
                    textGaugeHeightShift.Enabled = true;
                    checkGateAreaFixed.Enabled = false;
                    textGateArea.Enabled = false;
                    gbRatingTable.Enabled = false;
                    break;

                case EDischargeEquations.Weir:
                    textParshallWidth.Enabled = false;
                    textWeirCoefficient.Enabled = true;
                    textCoefficientA.Enabled = false;
                    textCoefficientB.Enabled = false;
                    textCoefficientC.Enabled = false;
                    textGaugeHeightShift.Enabled = true;
                    checkGateAreaFixed.Enabled = false;
                    textGateArea.Enabled = false;
                    gbRatingTable.Enabled = false;
                    break;

                case EDischargeEquations.LinearQ:
                    textParshallWidth.Enabled = false;
                    textWeirCoefficient.Enabled = false;
                    textCoefficientA.Enabled = true;
                    textCoefficientB.Enabled = true;
                    textCoefficientC.Enabled = false;
                    textGaugeHeightShift.Enabled = true;
                    checkGateAreaFixed.Enabled = false;
                    textGateArea.Enabled = false;
                    gbRatingTable.Enabled = false;
                    break;

                case EDischargeEquations.Orifice:
                    textParshallWidth.Enabled = false;
                    textWeirCoefficient.Enabled = false;
                    textCoefficientA.Enabled = false;
                    textCoefficientB.Enabled = false;
                    textCoefficientC.Enabled = true;
                    textGaugeHeightShift.Enabled = true;
                    // For Orifice, gate area handling depends on the device type. ADTS lets the
                    // user choose a fixed area, and the area box is editable only while that box
                    // is checked. A Stage device can always edit the area. For a Discharge device
                    // neither branch sets textGateArea, so it keeps its previous enabled state.
                    if ( sdrCore.Setup.DeviceType == EDeviceTypes.ADTS )
                    {
                        checkGateAreaFixed.Enabled = true;
                        textGateArea.Enabled = checkGateAreaFixed.Checked;
                    }
                    else
                        checkGateAreaFixed.Enabled = false;
                    if ( sdrCore.Setup.DeviceType == EDeviceTypes.Stage )
                        textGateArea.Enabled = true;
                    gbRatingTable.Enabled = false;
                    break;

                case EDischargeEquations.OpenChannel:
                    textParshallWidth.Enabled = false;
                    textWeirCoefficient.Enabled = false;
                    textCoefficientA.Enabled = false;
                    textCoefficientB.Enabled = false;
                    textCoefficientC.Enabled = false;
                    textGaugeHeightShift.Enabled = true;
                    checkGateAreaFixed.Enabled = false;
                    textGateArea.Enabled = false;
                    gbRatingTable.Enabled = true;
                    break;

                // Covers None, no selection (index -1), and any index that does not cast to one of
                // the listed equations. All coefficient inputs are disabled.
                default: // none
                    textParshallWidth.Enabled = false;
                    textWeirCoefficient.Enabled = false;
                    textCoefficientA.Enabled = false;
                    textCoefficientB.Enabled = false;
                    textCoefficientC.Enabled = false;
                    textGaugeHeightShift.Enabled = false;
                    checkGateAreaFixed.Enabled = false;
                    textGateArea.Enabled = false;
                    gbRatingTable.Enabled = false;
                    break;
            }
        }

        /// <summary>
        /// Builds the gate-control summary text from sdrCore.Status. If control is on, the first
        /// line shows the auto-off time or a plain "ON", and the second line shows the reading and
        /// the target. If control is off, the text shows the scheduled start time or "OFF".
        /// </summary>
        private void UpdateGateControlDescription()
        {
            if ( sdrCore.Status.GateControlEnable )
            {
                if ( sdrCore.Status.AutoOffEnable )
                {
                    // Hours and minutes are zero-padded, so 7:05 shows as "07:05".
                    TimeSpan t = sdrCore.Status.AutoOffTime;
                    textGateControl2.Text = String.Format( "Control ON till {0}:{1}", t.Hours.ToString( "00" ), t.Minutes.ToString( "00" ) );
                }
                else
                    textGateControl2.Text = "Gate Control ON";
                // Builds a fixed-point format string from the device's right-digit count. For
                // example, RightDigits 2 gives "F02", so a stage of 1.5 and a target of 3 show as
                // "Level 1.50 / 3.00".
                string fmt = "F" + sdrCore.Status.RightDigits.ToString( "00" );
                // TargetLevel chooses the reading shown beside the target: the stage for a level
                // target, otherwise the discharge. The same format is used for both.
                if ( sdrCore.Status.TargetLevel )
                    textGateControl2.Text += string.Format( "\r\nLevel {0} / {1}", sdrCore.Status.Stage.ToString( fmt ), sdrCore.Status.Target.ToString( fmt ) );
                else
                    textGateControl2.Text += string.Format( "\r\nDischarge {0} / {1}", sdrCore.Status.Discharge.ToString( fmt ), sdrCore.Status.Target.ToString( fmt ) );
            }
            else
            {
                // Only reached while gate control is off. A scheduled start shows its time,
                // zero-padded the same way as the auto-off time.
                if ( sdrCore.Status.AutoStartEnable )
                {
                    TimeSpan t = sdrCore.Status.AutoStartTime;
                    textGateControl2.Text = String.Format( "Scheduled for {0}:{1}", t.Hours.ToString( "00" ), t.Minutes.ToString( "00" ) );
                }
                else
                    textGateControl2.Text = "Gate Control OFF";
            }
        }

        /// <summary>
        /// Puts the setup tab into its disconnected state. It shows a red X with a reconnect hint,
        /// replaces the gate summary, and disables sending and the gate buttons. Change detection
        /// is suspended during these assignments so they do not call OnChange again.
        /// </summary>
        private void SetSetupToDisconnected()
        {
            inhibitChangeDetect = true;
            pbSetupStatus1.Image = (System.Drawing.Image)( rm.GetObject( "pbRedX.Image" ) );
            labelSetupStatus1.Text = "Disconnected! Check connection and press \"Get Setup\".";
            pbSetupStatus2.Image = (System.Drawing.Image)( rm.GetObject( "pbRedX.Image" ) );
            labelSetupStatus2.Text = "Disconnected! Check connection and press \"Get Setup\".";
            pbSetupStatus3.Image = (System.Drawing.Image)( rm.GetObject( "pbRedX.Image" ) );
            labelSetupStatus3.Text = "Disconnected! Check connection and press \"Get Setup\".";

            textGateControl2.Text = "Disconnected!";

            btnSendSetup1.Enabled = false;
            btnSendSetup2.Enabled = false;
            btnSendSetup3.Enabled = false;
            btnModifyGateControl.Enabled = false;
            btnMoveGate.Enabled = false;
            inhibitChangeDetect = false;
        }

        /// <summary>
        /// Shared change handler for the setup controls. It decides whether the controls still
        /// match sdrCore.Setup and updates the three status displays and setupInSync to match. It
        /// returns early while fields are being filled, and goes to the disconnected state if no
        /// device is connected.
        /// </summary>
        private void OnChange( object sender, EventArgs e )
        {
            if ( inhibitChangeDetect == true )
                return;
            if ( connected == false )
            {
                SetSetupToDisconnected();
                return;
            }

            bool changeDetected = false;
            // Any selection before the last entry (None) counts as discharge calculation enabled.
            // This matches how SendSetup sets DischargeCalcEnabled.
            bool discharge = ( cbDischargeEquation.SelectedIndex < cbDischargeEquation.Items.Count - 1 );

            // The sensor dialogs compare their own fields. If either reports a change, the long
            // comparisons below are skipped.
            if ( sensor1Dlg.Changed() == true )
                changeDetected = true;
            if ( sensor2Dlg.Changed() == true )
                changeDetected = true;
            // if sensor setup didn't change, check the rest
            if ( changeDetected == false )
            {
                // Text boxes are converted with Convert.ToInt32 and Convert.ToSingle. Text that
                // does not parse, such as an empty box, throws, and the catch treats that as a
                // change. The comparisons are grouped into general, discharge and gate settings.
                // Within each group, || stops at the first difference found.
                try
                {
                    if ( textStationName2.Text != sdrCore.Setup.StationName
                      || cbInterval.SelectedIndex != (int)sdrCore.Setup.Interval
                      || checkLogDailyValues.Checked != sdrCore.Setup.LogDailyValues
                      || checkEnableSensor2.Checked != sdrCore.Setup.SecondarySensorEnable
                      || textWDID.Text != sdrCore.Setup.WDID
                      || cbBatteryType.SelectedIndex != (int)sdrCore.Setup.BatteryType
                      || Convert.ToInt32( textRightDigits.Text ) != sdrCore.Setup.StageRightDigits
                      || cbUnits.SelectedIndex != (int)sdrCore.Setup.StageUnits
                      || Convert.ToSingle( textMeasuringPoint.Text ) != sdrCore.Setup.MeasuringPoint
                      || Convert.ToSingle( textReferencePoint.Text ) != sdrCore.Setup.ReferencePoint
                      || discharge != sdrCore.Setup.DischargeCalcEnabled )
                        changeDetected = true;

                    // The selected equation is compared only when discharge is enabled. With None
                    // selected, the equation stored in the device does not count as a difference,
                    // which matches SendSetup sending the stored equation back unchanged.
                    if ( ( discharge == true && (EDischargeEquations)cbDischargeEquation.SelectedItem != sdrCore.Setup.DischargeEquation )
                      || Convert.ToInt32( textParshallWidth.Text ) != sdrCore.Setup.ParshallFlumeWidth
                      || Convert.ToSingle( textWeirCoefficient.Text ) != sdrCore.Setup.WeirCoefficient
                      || Convert.ToSingle( textCoefficientA.Text ) != sdrCore.Setup.DischargeCoefficientA
                      || Convert.ToSingle( textCoefficientB.Text ) != sdrCore.Setup.DischargeCoefficientB
                      || Convert.ToSingle( textCoefficientC.Text ) != sdrCore.Setup.DischargeCoefficientC
                      || Convert.ToSingle( textGaugeHeightShift.Text ) != sdrCore.Setup.GaugeHeightShift
                      || checkGateAreaFixed.Checked != sdrCore.Setup.FixedGateArea
                      || Convert.ToSingle( textGateArea.Text ) != sdrCore.Setup.GateArea
                      || cbTableType.SelectedIndex != (int)sdrCore.Setup.RatingTableType )
                        changeDetected = true;

                    // The target check uses the same mapping as PopulateSetupFields: index 0 when
                    // TargetWaterLevel is true, else 1.
                    if ( cbTarget.SelectedIndex != ( ( sdrCore.Setup.TargetWaterLevel == true ) ? 0 : 1 )
                      || Convert.ToSingle( textDitchLevel.Text ) != sdrCore.Setup.MinDitchLevel
                      || Convert.ToInt32( textStartupGateHeight.Text ) != sdrCore.Setup.StartupGateHeight
                      || Convert.ToSingle( textKFactor.Text ) != sdrCore.Setup.KFactor
                      || Convert.ToSingle( textDeadband.Text ) != sdrCore.Setup.Deadband
                      || Convert.ToInt32( textControlInterval.Text ) != sdrCore.Setup.GateControlInterval
                      || Convert.ToSingle( textGateWidth.Text ) != sdrCore.Setup.GateWidth
                      || Convert.ToSingle( textMaxGateHeight.Text ) != sdrCore.Setup.MaxGateHeight
                      || cbGateFailureAction.SelectedIndex != (int)sdrCore.Setup.GateControlFailureAction )
                        changeDetected = true;
                }
                catch
                { changeDetected = true; }
            }
            // On a change, all three status displays show the question mark and the edit hint, and
            // setupInSync is cleared. When nothing differs, they go back to the check mark. Each
            // branch first compares the current image with the one from the resource manager
            // before changing anything.
            if ( changeDetected == true && pbSetupStatus1.Image != (Image)( rm.GetObject( "pbQuestionMark.Image" ) ) )
            {
                pbSetupStatus1.Image = (Image)( rm.GetObject( "pbQuestionMark.Image" ) );
                labelSetupStatus1.Text = "Setup changed. Press \"Send Setup\" to re-sync.";
                pbSetupStatus2.Image = (Image)( rm.GetObject( "pbQuestionMark.Image" ) );
                labelSetupStatus2.Text = "Setup changed. Press \"Send Setup\" to re-sync.";
                pbSetupStatus3.Image = (Image)( rm.GetObject( "pbQuestionMark.Image" ) );
                labelSetupStatus3.Text = "Setup changed. Press \"Send Setup\" to re-sync.";
                setupInSync = false;
            }
            else if ( changeDetected == false && pbSetupStatus1.Image != (Image)( rm.GetObject( "pbCheckBox.Image" ) ) )
            {
                pbSetupStatus1.Image = (Image)( rm.GetObject( "pbCheckBox.Image" ) );
                labelSetupStatus1.Text = "Setup is in-sync with device.";
                pbSetupStatus2.Image = (Image)( rm.GetObject( "pbCheckBox.Image" ) );
                labelSetupStatus2.Text = "Setup is in-sync with device.";
                pbSetupStatus3.Image = (Image)( rm.GetObject( "pbCheckBox.Image" ) );
                labelSetupStatus3.Text = "Setup is in-sync with device.";
                setupInSync = true;
            }
            // When the equation combo itself raised the event, the enabled coefficient fields are
            // updated after the status check.
            if ( sender.Equals( cbDischargeEquation ) == true )
                OnDischargeEquationSelectionChange();
        }

        /// <summary>
        /// Click handler for check boxes. It updates the controls that depend on the clicked box,
        /// then runs the normal change check.
        /// </summary>
        private void OnClick( object sender, EventArgs e )
        {
            if ( sender == checkEnableSensor2 )
                btnConfigSensor2.Enabled = checkEnableSensor2.Checked;
            if ( sender == checkGateAreaFixed )
            {
                // The fixed-area box swaps which dimension is editable. When checked, gate area is
                // editable and gate width is locked. When unchecked, the reverse applies.
                // PopulateSetupFields sets gate width the same way for ADTS.
                textGateArea.Enabled = checkGateAreaFixed.Checked;
                textGateWidth.Enabled = !checkGateAreaFixed.Checked;
            }

            OnChange( sender, e );
        }

        /// <summary>
        /// Sends the edited setup and, if that succeeds, refreshes status and fields from the
        /// device. If the device reports its stage is unset, the user is offered calibration first.
        /// The wait cursor is reset on both success and failure, since the reset is after the if
        /// block.
        /// </summary>
        private void OnSendSetup( object sender, EventArgs e )
        {
            Cursor.Current = Cursors.WaitCursor;

            // send the setup
            if ( SendSetup() == true )
            {
                // update the status and fields in case something changed
                UpdateStatusFields();

                // StageNotSet is read from the status that UpdateStatusFields just refreshed, so
                // it reflects the device after the new setup was sent.
                if ( sdrCore.Status.StageNotSet == true )
                {
                    DialogResult result = MessageBox.Show( "The device needs to be calibrated. Would you like to calibrate now?",
                        "SDRComm", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1 );
                    if ( result == DialogResult.Yes )
                    {
                        // Calibration starts from the current reading. A Discharge device passes
                        // its discharge value instead of the stage. The last argument selects
                        // sensor 1 or sensor 2.
                        double reading = sdrCore.Status.Stage;
                        if( sdrCore.Status.DeviceType == EDeviceTypes.Discharge )
                            reading = sdrCore.Status.Discharge;
                        SetStageDlg dlg = new SetStageDlg( sdrCore, reading, 1 );
                        result = dlg.ShowDialog();
                        dlg.Dispose();
                        // The second sensor is offered only if sensor 1's dialog returned OK and
                        // the status reports the secondary sensor enabled.
                        if ( result == DialogResult.OK && sdrCore.Status.SecondarySensorEnable )
                        {
                            reading = sdrCore.Status.SecondarySensorReading;
                            dlg = new SetStageDlg( sdrCore, reading, 2 );
                            dlg.ShowDialog();
                            dlg.Dispose();
                        }
                        // Status is refreshed again so the calibrated readings are shown before
                        // the setup fields reload.
                        UpdateStatusFields();
                    }
                }

                // update the setup fields in case something counteracted our settings
                UpdateSetupFields();
            }

            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Builds a Setup from the controls and sends it. It returns true only when
        /// sdrCore.SendSetup succeeds. If any field fails to convert, it shows one message and
        /// returns false before anything is sent, and the status displays are left unchanged.
        /// </summary>
        private bool SendSetup()
        {
            // Filled from the current setup first, so any field these controls do not edit keeps
            // the device's value instead of the Setup default.
            Setup setup = new Setup();

            try
            {
                // in case there are any fields that we don't retrieve...
                sdrCore.Setup.CopyTo( setup );

                // version and device type can't change
                setup.Version = sdrCore.Setup.Version;
                // Version and device type are copied again explicitly after CopyTo. No control can
                // change them, so the outgoing setup always matches what the device reported.
                setup.DeviceType = sdrCore.Setup.DeviceType;

                setup.StationName = textStationName2.Text;
                setup.Interval = (EStageIntervals)cbInterval.SelectedIndex;
                setup.LogDailyValues = checkLogDailyValues.Checked;
                setup.SecondarySensorEnable = checkEnableSensor2.Checked;
                setup.WDID = textWDID.Text;
                setup.BatteryType = (EBatteryTypes)cbBatteryType.SelectedIndex;
                setup.StageRightDigits = Convert.ToInt32( textRightDigits.Text );
                setup.StageUnits = (EStageUnits)cbUnits.SelectedIndex;
                setup.MeasuringPoint = Convert.ToSingle( textMeasuringPoint.Text );
                setup.ReferencePoint = Convert.ToSingle( textReferencePoint.Text );
                // Index before the last entry means an equation is chosen, and its index is cast
                // to the enum. Choosing None turns calculation off but sends the stored equation
                // back unchanged.
                if ( cbDischargeEquation.SelectedIndex < cbDischargeEquation.Items.Count - 1 )
                {
                    setup.DischargeCalcEnabled = true;
                    setup.DischargeEquation = (EDischargeEquations)cbDischargeEquation.SelectedIndex;
                }
                else
                {
                    setup.DischargeCalcEnabled = false;
                    setup.DischargeEquation = sdrCore.Setup.DischargeEquation;
                }
                setup.ParshallFlumeWidth = Convert.ToInt32( textParshallWidth.Text );
                setup.WeirCoefficient = Convert.ToSingle( textWeirCoefficient.Text );
                setup.DischargeCoefficientA = Convert.ToSingle( textCoefficientA.Text );
                setup.DischargeCoefficientB = Convert.ToSingle( textCoefficientB.Text );
                setup.DischargeCoefficientC = Convert.ToSingle( textCoefficientC.Text );
                setup.GaugeHeightShift = Convert.ToSingle( textGaugeHeightShift.Text );
                setup.FixedGateArea = checkGateAreaFixed.Checked;
                setup.GateArea = Convert.ToSingle( textGateArea.Text );
                setup.RatingTableType = (ERatingTableTypes)cbTableType.SelectedIndex;
                setup.TargetWaterLevel = ( cbTarget.SelectedIndex == 0 );
                setup.MinDitchLevel = Convert.ToSingle( textDitchLevel.Text );
                // Text is converted to int and then cast to byte for this field, as it is for both
                // SDI parameter fields below.
                setup.StartupGateHeight = (byte)Convert.ToInt32( textStartupGateHeight.Text );
                setup.KFactor = Convert.ToSingle( textKFactor.Text );
                setup.Deadband = Convert.ToSingle( textDeadband.Text );
                setup.GateControlInterval = Convert.ToInt32( textControlInterval.Text );
                setup.GateWidth = Convert.ToSingle( textGateWidth.Text );
                setup.MaxGateHeight = Convert.ToSingle( textMaxGateHeight.Text );
                setup.GateControlFailureAction = (EGateControlFailureActions)cbGateFailureAction.SelectedIndex;
                // Without the analog option, the sensor dialog's second entry stands for the SDI-12
                // sensor instead of the enum value at that index. This remaps it so the device
                // receives Analog_Sdi_12.
                if ( sdrCore.Status.AnalogOption == false
                  && sensor1Dlg.cbSensorType.SelectedIndex == 1 )
                    setup.SensorType = ESensorTypes.Analog_Sdi_12;
                else
                    setup.SensorType = (ESensorTypes)sensor1Dlg.cbSensorType.SelectedIndex;
                // The sensor dialogs' controls are read directly here. Their combo indexes are
                // cast to enums in the same way as the main form's.
                setup.SensorAveragingTime = Convert.ToInt32( sensor1Dlg.textAveragingTime.Text );
                setup.RotationDirection = (ERotationDirections)sensor1Dlg.cbRotation.SelectedIndex;
                setup.WheelSize = (EWheelSizes)sensor1Dlg.cbWheelSize.SelectedIndex;
                setup.WheelCircumference1 = Convert.ToSingle( sensor1Dlg.textWheelCircumference.Text );
                setup.AnalogWarmup = Convert.ToInt32( sensor1Dlg.textWarmup.Text );
                setup.Slope = Convert.ToSingle( sensor1Dlg.textSlope.Text );
                setup.Offset = Convert.ToSingle( sensor1Dlg.textOffset.Text );
                // Convert.ToChar on a string needs exactly one character. An empty or longer
                // address throws, and the catch reports it.
                setup.SDISensorAddress = Convert.ToChar( sensor1Dlg.textSDIAddress.Text );
                setup.SDISensorCommand = sensor1Dlg.textSDICommand.Text;
                setup.SDISensorParam = (byte)Convert.ToInt32( sensor1Dlg.textSDIParam.Text );
                // Same remapping of index 1 to Analog_Sdi_12 for the second sensor when the analog
                // option is absent.
                if ( sdrCore.Status.AnalogOption == false
                  && sensor2Dlg.cbSensorType.SelectedIndex == 1 )
                    setup.SensorType2 = ESensorTypes.Analog_Sdi_12;
                else
                    setup.SensorType2 = (ESensorTypes)sensor2Dlg.cbSensorType.SelectedIndex;
                setup.SensorAveragingTime2 = Convert.ToInt32( sensor2Dlg.textAveragingTime.Text );
                setup.RotationDirection2 = (ERotationDirections)sensor2Dlg.cbRotation.SelectedIndex;
                setup.WheelSize2 = (EWheelSizes)sensor2Dlg.cbWheelSize.SelectedIndex;
                setup.WheelCircumference2 = Convert.ToSingle( sensor2Dlg.textWheelCircumference.Text );
                setup.AnalogWarmup2 = Convert.ToInt32( sensor2Dlg.textWarmup.Text );
                setup.Slope2 = Convert.ToSingle( sensor2Dlg.textSlope.Text );
                setup.Offset2 = Convert.ToSingle( sensor2Dlg.textOffset.Text );
                setup.SDISensorAddress2 = Convert.ToChar( sensor2Dlg.textSDIAddress.Text );
                setup.SDISensorCommand2 = sensor2Dlg.textSDICommand.Text;
                setup.SDISensorParam2 = (byte)Convert.ToInt32( sensor2Dlg.textSDIParam.Text );
            }
            catch
            {
                MessageBox.Show( "An error occurred converting one of the settings. Please correct the problem and try again.", "SDRComm",
                    MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1 );
                return ( false );
            }

            // The status displays change to in sync only after the device accepts the setup. A
            // failed send returns false and leaves them as they were.
            if ( sdrCore.SendSetup( setup ) == true )
            {
                pbSetupStatus1.Image = (Image)( rm.GetObject( "pbCheckBox.Image" ) );
                labelSetupStatus1.Text = "Setup is in-sync with device.";
                pbSetupStatus2.Image = (Image)( rm.GetObject( "pbCheckBox.Image" ) );
                labelSetupStatus2.Text = "Setup is in-sync with device.";
                pbSetupStatus3.Image = (Image)( rm.GetObject( "pbCheckBox.Image" ) );
                labelSetupStatus3.Text = "Setup is in-sync with device.";
                setupInSync = true;
                return ( true );
            }
            return ( false );
        }

        private void OnGetSetup( object sender, EventArgs e )
        {
            UpdateSetupFields();
        }

        /// <summary>
        /// If the form is disconnected, it first tries a setup refresh. The connected flag is
        /// checked again after that, so the sensor dialog opens only if it is true at that point.
        /// Periodic updates are paused while the modal dialog is open. OnChange runs only if the
        /// user confirms with OK.
        /// </summary>
        private void OnClickConfigSensor1( object sender, EventArgs e )
        {
            if ( connected == false )
                UpdateSetupFields();
            if ( connected == true )
            {
                inhibitPeriodicUpdate = true;
                if ( sensor1Dlg.ShowDialog() == DialogResult.OK )
                    OnChange( sender, e );
                inhibitPeriodicUpdate = false;
            }
        }

        /// <summary>
        /// Same flow as the sensor 1 handler, but for the second sensor's dialog.
        /// </summary>
        private void OnClickConfigSensor2( object sender, EventArgs e )
        {
            if ( connected == false )
                UpdateSetupFields();
            if ( connected == true )
            {
                inhibitPeriodicUpdate = true;
                if ( sensor2Dlg.ShowDialog() == DialogResult.OK )
                    OnChange( sender, e );
                inhibitPeriodicUpdate = false;
            }
        }

        /// <summary>
        /// Pauses periodic refreshes while a drop-down list is open. OnCloseUp resumes them when
        /// the list closes.
        /// </summary>
        private void OnDropDown( object sender, EventArgs e )
        {
            inhibitPeriodicUpdate = true;
        }

        private void OnCloseUp( object sender, EventArgs e )
        {
            inhibitPeriodicUpdate = false;
        }

        /// <summary>
        /// Accepts a whole-number Parshall width from 1 to 600. Any other value cancels the focus
        /// change and shows a message. The literal "Disconnected" text is accepted without a check.
        /// </summary>
        private void ValidateParshallWidth( object sender, CancelEventArgs e )
        {
            // Starts at 0, which is out of range, so a parse failure also fails the range test.
            // For example, "abc" and "0" are both rejected, while "600" is accepted.
            int width = 0;
            e.Cancel = false;

            // in case we are disconnected...
            if ( textParshallWidth.Text == "Disconnected" )
                return;

            try
            { width = Convert.ToInt32( textParshallWidth.Text ); }
            catch { e.Cancel = true; }
            if ( width < 1 || width > 600 )
                e.Cancel = true;

            if ( e.Cancel == true )
                MessageBox.Show( "Parshall Width must be between 1 and 600, inclusive. ", "SDRComm",
                    MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1 );
        }

        /// <summary>
        /// Accepts right digits from 0 to 7. This is the count that UpdateGateControlDescription
        /// builds into formats such as "F07".
        /// </summary>
        private void ValidateRightDigits( object sender, CancelEventArgs e )
        {
            // Starts at -1, which is out of range, so text that cannot be parsed is rejected even
            // without the catch. For example, "8" and "x" are rejected and "0" is accepted.
            int digits = -1;
            e.Cancel = false;

            // in case we are disconnected...
            if ( textRightDigits.Text == "Disconnected" )
                return;

            try
            { digits = Convert.ToInt32( textRightDigits.Text ); }
            catch { e.Cancel = true; }
            if ( digits < 0 || digits > 7 )
                e.Cancel = true;

            if ( e.Cancel == true )
                MessageBox.Show( "Right Digits must be between 0 and 7, inclusive. ", "SDRComm",
                    MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1 );
        }
    }
}
