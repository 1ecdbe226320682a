using System;

namespace Visualizer.Model
{
    public class BaseEnumModel<T> : BaseModel where T : Enum
    {
        public T EnumValue { get; }

        private string displayText;
        public string DisplayText
        {
            get => displayText;
            protected set => SetField(ref displayText, value);
        }

        public BaseEnumModel(T eValue)
        {
            EnumValue = eValue;

            // Refreshes the label on every culture change. The lambda holds only a weak
            // reference, so Locale does not keep the instance alive.
            var weakSelf = new WeakReference<BaseEnumModel<T>>(this);
            Locale.OnCultureChanged += (_, _) =>
            {
                if (weakSelf.TryGetTarget(out var self))
                    self.DisplayText = self.GetDisplayText(self.EnumValue);
            };
        }

        /// <summary>
        /// Subclasses must override; the base constructor never calls this, so each subclass sets
        /// its first DisplayText itself.
        /// </summary>
        protected virtual string GetDisplayText(T eValue)
        {
            // 沒有特別實作的情況下, 要求明確實作
            throw new NotImplementedException("Implemented by sub class is required");
        }
    }
}
