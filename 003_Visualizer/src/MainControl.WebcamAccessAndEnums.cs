/*
 * Asks for webcam access only when the system still requires a user prompt, logs the result, and
 * declares enums for cursor directions, global tool modes and visual layout modes.
 */
using System;
using System.Threading.Tasks;
using Visualizer.Controls;
using Windows.Security.Authorization.AppCapabilityAccess;

namespace Visualizer
{
    public sealed partial class MainControl : BaseControl
    {
        private static async Task RequestWebcamCapabilityAccessAsync()
        {
            try
            {
                AppCapability capability = AppCapability.Create("webcam");
                // Any other status, such as access already allowed or denied, returns at once
                // without showing a prompt.
                if (capability.CheckAccess() != AppCapabilityAccessStatus.UserPromptRequired)
                {
                    return;
                }
                AppCapabilityAccessStatus status = await capability.RequestAccessAsync();
                Logger.Info($"Request webcam capability access result: {status}");
            }
            catch (Exception ex)
            {
                // The exception is logged as a warning and swallowed, so the returned task
                // completes normally and awaiting callers carry on.
                Logger.Warn(ex, "Request webcam capability access failed, continue to start camera monitor");
            }
        }

        private enum CursorDirection
        {
            Outer,
            Inner,
            North,
            NorthEast,
            East,
            SouthEast,
            South,
            SouthWest,
            West,
            NorthWest
        }

        private enum GlobalToolMode
        {
            None,
            Magnifier,
            Brush
        }

        public enum VisualLayoutMode
        {
            Single,
            Split,
            Pip
        }
    }
}
