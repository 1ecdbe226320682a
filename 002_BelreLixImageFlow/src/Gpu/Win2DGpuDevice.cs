using System;
using System.Runtime.InteropServices;
using System.Text;
using Microsoft.Graphics.Canvas;
using Vortice.Direct3D11;
using Vortice.DXGI;
using Windows.Graphics.DirectX.Direct3D11;
using WinRT;

namespace BelreLix.ImageFlow.Gpu
{
    /// <summary>
    /// A shared Direct3D 11 device plus the Win2D <see cref="CanvasDevice"/> built over
    /// it, so source/target textures can be registered into one Win2D effect graph.
    /// </summary>
    internal sealed class Win2DGpuDevice : IDisposable
    {
        private readonly ID3D11Device device;

        internal ID3D11DeviceContext Context { get; }
        public CanvasDevice CanvasDevice { get; }
        /// <summary>0 while healthy; the D3D11 DeviceRemoved reason HRESULT once the
        /// device is gone.</summary>
        internal int DeviceRemovedReason => device.DeviceRemovedReason.Code;

        /// <summary>True once disposed.</summary>
        internal bool IsDisposed { get; private set; }

        /// <summary>
        /// Creates a hardware D3D11 device with BGRA support (Direct2D needs it, and the textures
        /// are B8G8R8A8) and builds the Win2D device over the same DXGI device.
        /// </summary>
        public Win2DGpuDevice()
        {
            D3D11.D3D11CreateDevice(
                null,
                Vortice.Direct3D.DriverType.Hardware,
                DeviceCreationFlags.BgraSupport,
                null,
                out this.device,
                out ID3D11DeviceContext context).CheckError();
            this.Context = context;

            using var dxgiDevice = this.device.QueryInterface<IDXGIDevice>();
            CreateDirect3D11DeviceFromDXGIDevice(dxgiDevice.NativePointer, out IntPtr graphicsDevice);
            try
            {
                this.CanvasDevice = CanvasDevice.CreateFromDirect3D11Device(MarshalInspectable<IDirect3DDevice>.FromAbi(graphicsDevice));
            }
            finally
            {
                // FromAbi holds its own reference, as in WrapSurface.
                Marshal.Release(graphicsDevice);
            }
        }

        [DllImport("d3d11.dll", ExactSpelling = true, PreserveSig = false)]
        private static extern void CreateDirect3D11DeviceFromDXGIDevice(IntPtr dxgiDevice, out IntPtr graphicsDevice);

        [DllImport("d3d11.dll", ExactSpelling = true, PreserveSig = false)]
        private static extern void CreateDirect3D11SurfaceFromDXGISurface(IntPtr dxgiSurface, out IntPtr graphicsSurface);

        /// <summary>
        /// One-shot diagnostic dump — OS/CPU/RAM plus every DXGI adapter
        /// (vendor, VRAM, driver version).
        /// </summary>
        internal static string CollectHardwareInfo()
        {
            try
            {
                var sb = new StringBuilder();
                sb.Append($"OS={Environment.OSVersion.Version}");
                using var procNameKey = Microsoft.Win32.Registry.LocalMachine
                    .OpenSubKey(@"HARDWARE\DESCRIPTION\System\CentralProcessor\0");
                var cpu = procNameKey?.GetValue("ProcessorNameString") as string;
                sb.Append($"; CPU={cpu?.Trim() ?? "unknown"} x{Environment.ProcessorCount}");
                // Total available memory is reported in whole gigabytes, e.g. 17179869184 bytes
                // gives 16GB.
                sb.Append($"; RAM={GC.GetGCMemoryInfo().TotalAvailableMemoryBytes / (1024.0 * 1024 * 1024):F0}GB");

                using var factory = DXGI.CreateDXGIFactory1<IDXGIFactory1>();
                sb.Append("; Adapters=[");
                // No upper bound; the loop ends at the first index EnumAdapters1 reports as
                // unsuccessful.
                for (uint i = 0;; i++)
                {
                    var enumRes = factory.EnumAdapters1(i, out var a);
                    if (!enumRes.Success) break;
                    using (a)
                    {
                        var d = a.Description1;
                        if (i > 0) sb.Append(", ");
                        // Dedicated video memory is shown in megabytes, e.g. 4294967296 bytes
                        // gives 4096MB.
                        sb.Append($"{d.Description} (vendor=0x{d.VendorId:X4}, vram={(ulong)d.DedicatedVideoMemory / (1024 * 1024)}MB"
                            + (d.Flags.HasFlag(AdapterFlags.Software) ? ", software" : ""));
                        // For the IDXGIDevice query the returned value is the user-mode driver
                        // version, packed as four 16-bit fields.
                        if (((IDXGIAdapter)a).CheckInterfaceSupport<IDXGIDevice>(out var driverVersion))
                        {
                            // Fields come from the high word down, e.g. 0x001F000F00110C2A gives
                            // 31.15.17.3114.
                            sb.Append($", driver={(ushort)(driverVersion >> 48)}.{(ushort)(driverVersion >> 32)}."
                                + $"{(ushort)(driverVersion >> 16)}.{(ushort)driverVersion}");
                        }
                        sb.Append(')');
                    }
                }
                sb.Append(']');
                return sb.ToString();
            }
            catch (Exception ex)
            {
                // Diagnostics must never throw into the caller, so any failure becomes a message
                // string.
                return "hardware info collection failed: " + ex.Message;
            }
        }

        /// <summary>
        /// A flat BGRA8 texture — backs both the D2D render target and the source
        /// textures so a CanvasBitmap wraps it zero-copy.
        /// </summary>
        internal ID3D11Texture2D CreateTexture(int w, int h, BindFlags bind, ResourceUsage usage, CpuAccessFlags cpu)
        {
            // Single mip, single array slice, no multisampling, so the texture maps one-to-one
            // onto a Win2D bitmap of the same size.
            var desc = new Texture2DDescription
            {
                Format = Vortice.DXGI.Format.B8G8R8A8_UNorm,
                Width = (uint)w,
                Height = (uint)h,
                ArraySize = 1,
                MipLevels = 1,
                SampleDescription = new SampleDescription(1, 0),
                BindFlags = bind,
                Usage = usage,
                CPUAccessFlags = cpu,
                MiscFlags = ResourceOptionFlags.None,
            };
            return device.CreateTexture2D(in desc);
        }

        /// <summary>Wrap a D3D11 texture as the WinRT <see cref="IDirect3DSurface"/> Win2D needs.</summary>
        internal IDirect3DSurface WrapSurface(ID3D11Texture2D texture)
        {
            using var dxgiSurface = texture.QueryInterface<IDXGISurface>();
            // The native call returns an owned reference in graphicsSurface.
            CreateDirect3D11SurfaceFromDXGISurface(dxgiSurface.NativePointer, out IntPtr graphicsSurface);
            try
            {
                // FromAbi takes its own reference to the object, so the reference from the native
                // call is released afterwards to balance the count.
                return MarshalInspectable<IDirect3DSurface>.FromAbi(graphicsSurface);
            }
            finally
            {
                Marshal.Release(graphicsSurface);
            }
        }

        public void Dispose()
        {
            // Win2D device goes first because it is built on the D3D11 device and context released
            // after it.
            IsDisposed = true;
            this.CanvasDevice?.Dispose();
            this.Context?.Dispose();
            this.device?.Dispose();
        }
    }
}
