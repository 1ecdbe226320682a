namespace BelreLix.ImageFlow.Flow
{
    /// <summary>
    /// Flow is used to fake Flow API pattern on C#.
    /// Flow object is a simulated data process Accept/Output generic object.
    /// Frame -> Object A -> Object A' -> Object A''.
    ///
    /// LastFlow.AddFrame(Frame) => (CurrentFlow = Last)
    ///  .Output(NextFlow).AddFram(Obeject A) => (CurrentFlow = No2)
    ///    .Output(NextFlow).AddFram(Obeject A') => (CurrentFlow = No3)
    ///      .Output(NextFlow).AddFram(Obeject A'') => (CurrentFlow = First)
    ///        .Ouput(null) => (CurrentFlow = null)
    ///
    /// </summary>
    public interface IFlow : IDisposable
    {
        /// <summary>
        /// Gets or sets whether flow is enabled, when disabled AddFrame shall forward frame to next flow directly.
        /// The default value is true.
        /// </summary>
        bool IsEnabled { get; set; }

        /// <summary>
        /// When disabled, an implementation forwards the frame unchanged to the next flow.
        /// </summary>
        void AddFrame(FrameData frame);

        /// <summary>
        /// Next flow, if null, incoming frame will be forward to null.
        /// </summary>
        /// <param name="flow">Next flow.</param>
        void SetNextFlow(IFlow? flow);

        /// <summary>
        /// Forward all frame in Flow.
        /// </summary>
        void Flush();
    }
}
