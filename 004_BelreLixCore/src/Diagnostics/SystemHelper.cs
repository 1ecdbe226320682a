namespace BelreLix.Core.Diagnostics
{
    public static class SystemHelper
    {
        /// <summary>
        /// Size of the large object heap and how much of it is free fragments, from the last
        /// garbage collection: (LOH MB, fragmented MB, fragmented percent). All zero when the runtime
        /// has no collection to report yet.
        /// </summary>
        public static (double lohMb, double fragMb, double fragRatePct) GetMemoryLohHealth()
        {
            try
            {
                var info = GC.GetGCMemoryInfo(GCKind.Any);
                var generations = info.GenerationInfo;
                // Generation info is ordered gen0, gen1, gen2, LOH, POH.
                if (generations.Length < 4)
                    return (0, 0, 0);
                var loh = generations[3];
                const double mb = 1024.0 * 1024.0;
                var size = loh.SizeAfterBytes / mb;
                var frag = loh.FragmentationAfterBytes / mb;
                var rate = size > 0 ? frag / size * 100.0 : 0;
                return (size, frag, rate);
            }
            catch (Exception)
            {
                return (0, 0, 0);
            }
        }
    }
}
