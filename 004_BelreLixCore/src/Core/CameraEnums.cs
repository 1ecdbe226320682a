/*
 * The value types a camera speaks in: its model family, the status its calls return, the hardware
 * buttons that can be locked, and the focus, power-line and AI-stage modes of its controls.
 */
namespace BelreLix.Core
{
    /// <summary>
    /// Model family of a camera. The order is meaningful: callers test ranges of it
    /// (CAM_TYPE_HUACHU .. CAM_TYPE_IC8), so new members go at the end.
    /// </summary>
    public enum IcCameraType
    {
        CAM_TYPE_UNKNOWN = 0,
        /// <summary>A UVC camera of another maker.</summary>
        CAM_TYPE_UVC,
        /// <summary>A network camera streaming over RTSP.</summary>
        CAM_TYPE_NET,
        CAM_TYPE_IDOC_CAM,
        CAM_TYPE_P2V,
        CAM_TYPE_P2V_M,
        CAM_TYPE_P2V_ULTRA,
        CAM_TYPE_P2V_ULTRA_M,
        CAM_TYPE_DOC_CAM,
        CAM_TYPE_V4K,
        CAM_TYPE_V4K_M,
        CAM_TYPE_V4K_PRO,
        CAM_TYPE_V4K_PRO_IR,
        CAM_TYPE_V4K_PRO_UV,
        CAM_TYPE_V4K_PRO_M,
        CAM_TYPE_VZ1,
        CAM_TYPE_VZRX,
        CAM_TYPE_VZRX_IR,
        CAM_TYPE_VZRX_IRPRO,
        CAM_TYPE_V4KX,
        CAM_TYPE_V4KX_UV,
        CAM_TYPE_V4K_UV,
        CAM_TYPE_V4K_BOND_COPLAY,
        CAM_TYPE_V4K_TOTEM_120,
        CAM_TYPE_V4K_TOTEM_180,
        CAM_TYPE_V4K_TOTEM_360,
        CAM_TYPE_V4K_PRO_10X,
        CAM_TYPE_V4K_PRO_10X_M,
        CAM_TYPE_COPLAY_God_EYE,
        CAM_TYPE_HUACHU,
        CAM_TYPE_IC8,
        CAM_TYPE_VZX,
        CAM_TYPE_YUNSHIJIE,
        CAM_TYPE_DMAX_CONTENT,
    }

    /// <summary>
    /// Result of a call to a camera.
    /// </summary>
    public enum IcStatus
    {
        IC_STATUS_SUCCESS = 0,
        IC_STATUS_FAILED,
        IC_STATUS_NOT_OPENED,
        IC_STATUS_NOT_SUPPORTED,
        IC_STATUS_INVALID_PARAMETER,
        IC_STATUS_DEVICE_REMOVED,
        IC_STATUS_TIMEOUT,
    }

    /// <summary>
    /// Hardware buttons on the camera body whose action can be locked.
    /// </summary>
    public enum ButtonLockMode
    {
        BtnLockOrtBtn,
        BtnLockFilterBtn,
        BtnLockZoomBtn,
    }

    public enum AutoFocusMode
    {
        AutoFocusModeSingle,
        AutoFocusModeContinuous,
    }

    public enum PowerlineFrequency
    {
        PowerlineFrequencyStatusAuto,
        PowerlineFrequencyStatus50Hz,
        PowerlineFrequencyStatus60Hz,
    }

    public enum AiStageMode
    {
        AiStageOff,
        AiStageOn,
    }
}
