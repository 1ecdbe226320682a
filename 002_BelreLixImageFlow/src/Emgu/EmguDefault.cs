/*
 * Supplies shared defaults for the image operations: a black background fill (with opaque alpha
 * when there are four channels), an interpolation mode chosen by pixel count, and a check for
 * whether OpenCL work runs on a GPU.
 */
using System;
using BelreLix.Core;
using BelreLix.Core.ToolKit;
using Emgu.CV;
using Emgu.CV.CvEnum;
using Emgu.CV.Structure;

namespace BelreLix.ImageFlow.Emgu
{
        /// <summary>
        ///     默认参数
        /// </summary>
        class EmguDefault
        {
            public static MCvScalar GetDefaultBackground(int numOfChannel)
            {
                // Only three- or four-channel images are accepted, so a one- or two-channel image
                // throws here.
                if (numOfChannel < 3 || numOfChannel > 4) throw new ArgumentOutOfRangeException();
                if (numOfChannel == 4) return new MCvScalar(0, 0, 0, 255);
                return new MCvScalar(0, 0, 0);
            }

            public static Inter GetInterModeBySize(int srcWidth, int srcHeight)
            {
                // Example: 1000×1000 is 1,000,000 pixels, which gives Linear; 4000×3000 gives
                // Nearest.
                if (srcWidth * srcHeight <= 2073600) return Inter.Linear;
                return Inter.Nearest;
            }
            /// <summary>
            /// True only when OpenCL exists, a compatible GPU device is present and OpenCL use is
            /// switched on.
            /// </summary>
            public static bool IsRunOnGpu() => CvInvoke.HaveOpenCL && CvInvoke.HaveOpenCLCompatibleGpuDevice && CvInvoke.UseOpenCL;
            
        }
}
