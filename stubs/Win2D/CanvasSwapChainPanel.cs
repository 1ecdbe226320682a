/*
 * Stand-in for Win2D's XAML swap-chain panel (Microsoft.Graphics.Canvas.UI.Xaml): a WinUI Grid
 * that shows a CanvasSwapChain. A plain stand-in; it only holds the swap chain it is given.
 */
using Microsoft.UI.Xaml.Controls;

namespace Microsoft.Graphics.Canvas.UI.Xaml
{
    public class CanvasSwapChainPanel : Grid
    {
        public CanvasSwapChain? SwapChain { get; set; }
    }
}
