using UnityEngine;

/// <summary>
/// Per-frame input sample for one player. Every value is a local read fresh each frame, so copy the
/// reads you need into your own state.
/// </summary>
[System.Serializable]
public class InputHandlerPattern : MonoBehaviour
{
    /// <summary>
    /// Read in Start to set OuyaInput's scanning mode, and every frame to decide whether the Down
    /// and Up blocks run.
    /// </summary>
    public bool continuousScan = true;
    /// <summary>
    /// Read every frame, so switching player at runtime takes effect on the next Update.
    /// </summary>
    public OuyaPlayer player = OuyaPlayer.player1;
    public DeadzoneType deadzoneType = DeadzoneType.Rescaled;
    /// <summary>
    /// Read twice: once in Start through SetDeadzone, and every frame by the explicit checks below.
    /// Edits after Start reach only the per-frame checks.
    /// </summary>
    public float deadzone = 0.25f;
    /// <summary>
    /// Applied only in Start, so later changes have no effect until the component starts again.
    /// </summary>
    public float triggerThreshold = 0.2f;

    // Handle all controller input
    // If this is not called input may be delayed or buffered because buttons/controllers are subscribed
    void Start()
    {
        // Settings to consider changing:
        OuyaInput.SetContinuousScanning(continuousScan);    // Enables constant scanning of button states for enhanced buffering. Default is false.
        // The settings are applied before the first UpdateControllers, so controllers are
        // subscribed with this configuration already in place.
        OuyaInput.SetDeadzone(deadzoneType, deadzone);      // Changes the joystick deadzone calculation method, and the deadzone magnitude
        OuyaInput.SetTriggerThreshold(triggerThreshold);    // Threshold at which the controller will permit trigger input

        // Subscribe Controllers and Buttons. required once after startup or restart.
        OuyaInput.UpdateControllers();
    }

    // Update is called once per frame
    void Update()
    {
        // Required each frame that input will be processed
        OuyaInput.UpdateControllers();


        // You do not need to use all of these inputs! Just remove any you won't need or want as you see fit.
        // Processed output values


        // Axis values
        float rawX = OuyaInput.GetAxis(OuyaAxis.LX, player);        // Left Joystick X-Axis [ -1 | 0 | 1 ]
        float rawY = OuyaInput.GetAxis(OuyaAxis.LY, player);        // Left Joystick Y-Axis [ -1 | 0 | 1 ]
        float rawRX = OuyaInput.GetAxis(OuyaAxis.RX, player);       // Right Joystick X-Axis [ -1 | 0 | 1 ]
        float rawRY = OuyaInput.GetAxis(OuyaAxis.RY, player);       // Right Joystick Y-Axis [ -1 | 0 | 1 ]
        float rawDX = OuyaInput.GetAxis(OuyaAxis.DX, player);       // DPad X
        float rawDY = OuyaInput.GetAxis(OuyaAxis.DY, player);       // DPad Y
        float rawLT = OuyaInput.GetAxis(OuyaAxis.LT, player);       // L2
        float rawRT = OuyaInput.GetAxis(OuyaAxis.RT, player);       // R2

        // Joystick dead-zone handing
        Vector2 lJoystick = OuyaInput.CheckDeadzoneCircular(rawX, rawY, deadzone);      // Circular deadzone
        // These explicit checks ignore deadzoneType: the left stick is always circular, and the
        // right stick and DPad are always rescaled. They share only the deadzone magnitude.
        Vector2 rJoyStick = OuyaInput.CheckDeadzoneRescaled(rawRX, rawRY, deadzone);    // Axis deadzone
        Vector2 dPad = OuyaInput.CheckDeadzoneRescaled(rawDX, rawDY, deadzone);         // Axis deadzone

        // Joystick Utilities
        Vector2 lJoystickNormalized = OuyaInput.GetJoystick(OuyaJoystick.LAnalog, player);      // Returns a normalized Vector2
        Vector2 rJoystickNormalized = OuyaInput.GetJoystick(OuyaJoystick.RAnalog, player);      // Returns a normalized Vector2
        Vector2 dPadNormalized = OuyaInput.GetJoystick(OuyaJoystick.DPad, player);              // Returns a normalized Vector2

        // Trigger handling
        float lTrigger = OuyaInput.GetTrigger(OuyaTrigger.Left, player);    // Left Trigger
        float rTrigger = OuyaInput.GetTrigger(OuyaTrigger.Right, player);   // Right Trigger

        // Button handling
        bool bO = OuyaInput.GetButton(OuyaButton.O, player);                // Circle Button
        bool bU = OuyaInput.GetButton(OuyaButton.U, player);                // Triangle Button
        bool bY = OuyaInput.GetButton(OuyaButton.Y, player);                // Square Button
        bool bA = OuyaInput.GetButton(OuyaButton.A, player);                // X Button
        bool bL1 = OuyaInput.GetButton(OuyaButton.L1, player);              // Left Bumper (Lb)
        bool bL2 = OuyaInput.GetButton(OuyaButton.L2, player);              // Left Trigger Pull (LT) [ 0 to -1 ] (0, -1)
        bool bR1 = OuyaInput.GetButton(OuyaButton.R1, player);              // Right Bumper (Rb)
        bool bR2 = OuyaInput.GetButton(OuyaButton.R2, player);              // Right Trigger Pull (RT) [ 0 to 1 ] (0, 1)
        bool bL3 = OuyaInput.GetButton(OuyaButton.L3, player);              // Left Analog Joystick Button
        bool bR3 = OuyaInput.GetButton(OuyaButton.R3, player);              // Right Analog Joystick Button
        bool bStart = OuyaInput.GetButton(OuyaButton.Start, player);        // Start Button
        bool bSelect = OuyaInput.GetButton(OuyaButton.Select, player);      // Select Button
        bool bSystem = OuyaInput.GetButton(OuyaButton.System, player);      // System button. Mapped to hotkey for the OUYA App Menu

        // Button down handling
        if (continuousScan)
        {
            // Down and Up queries run only while continuousScan is true, matching the scanning
            // mode set in Start. Start runs once, so toggling continuousScan later gates these
            // blocks without changing OuyaInput's scanning mode.
            bool bODown = OuyaInput.GetButtonDown(OuyaButton.O, player);            // Circle Button
            bool bUDown = OuyaInput.GetButtonDown(OuyaButton.U, player);            // Triangle Button
            bool bYDown = OuyaInput.GetButtonDown(OuyaButton.Y, player);            // Square Button
            bool bADown = OuyaInput.GetButtonDown(OuyaButton.A, player);            // X Button
            bool bL1Down = OuyaInput.GetButtonDown(OuyaButton.L1, player);          // Left Bumper (Lb)
            bool bL2Down = OuyaInput.GetButtonDown(OuyaButton.L2, player);          // Left Trigger Pull (LT) [ 0 to -1 ] (0, -1)
            bool bR1Down = OuyaInput.GetButtonDown(OuyaButton.R1, player);          // Right Bumper (Rb)
            bool bR2Down = OuyaInput.GetButtonDown(OuyaButton.R2, player);          // Right Trigger Pull (RT) [ 0 to 1 ] (0, 1)
            bool bL3Down = OuyaInput.GetButtonDown(OuyaButton.L3, player);          // Left Analog Joystick Button
            bool bR3Down = OuyaInput.GetButtonDown(OuyaButton.R3, player);          // Right Analog Joystick Button
            bool bStartDown = OuyaInput.GetButtonDown(OuyaButton.Start, player);    // Start Button
            bool bSelectDown = OuyaInput.GetButtonDown(OuyaButton.Select, player);  // Select Button
            bool bSystemDown = OuyaInput.GetButtonDown(OuyaButton.System, player);  // System button. Mapped to hotkey for the OUYA App Menu
        }

        // Button up handling
        if (continuousScan)
        {
            bool bOUp = OuyaInput.GetButtonUp(OuyaButton.O, player);            // Circle Button
            bool bUUp = OuyaInput.GetButtonUp(OuyaButton.U, player);            // Triangle Button
            bool bYUp = OuyaInput.GetButtonUp(OuyaButton.Y, player);            // Square Button
            bool bAUp = OuyaInput.GetButtonUp(OuyaButton.A, player);            // X Button
            bool bL1Up = OuyaInput.GetButtonUp(OuyaButton.L1, player);          // Left Bumper (Lb)
            bool bL2Up = OuyaInput.GetButtonUp(OuyaButton.L2, player);          // Left Trigger Pull (LT) [ 0 to -1 ] (0, -1)
            bool bR1Up = OuyaInput.GetButtonUp(OuyaButton.R1, player);          // Right Bumper (Rb)
            bool bR2Up = OuyaInput.GetButtonUp(OuyaButton.R2, player);          // Right Trigger Pull (RT) [ 0 to 1 ] (0, 1)
            bool bL3Up = OuyaInput.GetButtonUp(OuyaButton.L3, player);          // Left Analog Joystick Button
            bool bR3Up = OuyaInput.GetButtonUp(OuyaButton.R3, player);          // Right Analog Joystick Button
            bool bStartUp = OuyaInput.GetButtonUp(OuyaButton.Start, player);    // Start Button
            bool bSelectUp = OuyaInput.GetButtonUp(OuyaButton.Select, player);  // Select Button
            bool bSystemUp = OuyaInput.GetButtonUp(OuyaButton.System, player);  // System button. Mapped to hotkey for the OUYA App Menu
        }
    }
}
