/*
 * Bindable item for a camera scale mode, labelled from Locale. Full and Center get localized
 * texts; any other mode gets a null label.
 */
using BelreLix.BindingContext;

namespace Visualizer.Model;

public sealed class CameraScaleModel : BaseEnumModel<CameraScaleMode>
{
    public CameraScaleModel(CameraScaleMode mode)
        : base(mode)
    {
        DisplayText = GetDisplayText(mode);
    }

    protected override string GetDisplayText(CameraScaleMode eValue) => eValue switch
    {
        CameraScaleMode.Full => Locale.CamScaleObj,
        CameraScaleMode.Center => Locale.CamScaleDoc,
        _ => null
    };
}
