namespace Visualizer.OCR
{
    /// <summary>
    /// Composes recognized lines into plain text, inferring line joins from
    /// the indentation and alignment of consecutive lines.
    /// </summary>
    public sealed class OcrTextComposer
    {
        /// <summary>Tolerance in pixels when comparing line extents.</summary>
        private const double FullLineTolerance = 1d;

        /// <summary>Indentation threshold in pixels.</summary>
        private const double IndentThreshold = 1d;

        /// <summary>
        /// A gap between consecutive lines larger than this multiple of the
        /// most common gap is treated as a new paragraph, even when the
        /// previous line reaches far enough to the right to be wrapped.
        /// </summary>
        private const double GapBreakRatio = 1.8;

        /// <summary>
        /// When false, a wrapped continuation is concatenated with no separator and any trailing
        /// hyphen is kept.
        /// </summary>
        private readonly bool joinsWithSpace;
        private readonly bool isRightToLeft;
        private readonly OcrTextDirection direction;
        private readonly System.Text.StringBuilder text = new();

        /// <summary>
        /// Indicates that the previous line may be a wrapped portion of a
        /// single logical line.
        /// </summary>
        private bool pendingContinuation;

        /// <summary>
        /// Initializes a new instance of the OcrTextComposer class.
        /// </summary>
        public OcrTextComposer(bool joinsWithSpace, bool isRightToLeft, OcrTextDirection direction)
        {
            this.joinsWithSpace = joinsWithSpace;
            this.isRightToLeft = isRightToLeft;
            this.direction = direction;
        }

        /// <summary>Gets the composed text.</summary>
        public string Text => text.ToString();

        /// <summary>Gets the length of the composed text.</summary>
        public int Length => text.Length;

        /// <summary>Clears the composed text.</summary>
        public void Clear()
        {
            text.Clear();
            pendingContinuation = false;
        }

        /// <summary>Appends newly recognized lines to the text.</summary>
        public void Append(OcrLine[] lines)
        {
            if (lines == null || lines.Length == 0)
            {
                return;
            }

            // Each line is mapped to a start, an end and a progression value so a single join rule
            // serves all three layouts; negating a coordinate turns right-to-left or column order
            // into ascending values.
            var vertical = direction == OcrTextDirection.Vertical;
            var starts = new double[lines.Length];
            var ends = new double[lines.Length];
            var progressions = new double[lines.Length];
            var lineSizes = new double[lines.Length];
            for (var i = 0; i < lines.Length; i++)
            {
                var corners = lines[i].Corners;
                if (vertical)
                {
                    // Columns are read right to left.
                    starts[i] = Math.Min(corners[0].Y, corners[1].Y);
                    ends[i] = Math.Max(corners[2].Y, corners[3].Y);
                    progressions[i] = -Math.Max(corners[1].X, corners[2].X);
                    lineSizes[i] = LineWidth(lines[i]);
                }
                else if (isRightToLeft)
                {
                    // Lines start at the right edge and are read leftwards.
                    starts[i] = -Math.Max(corners[1].X, corners[2].X);
                    ends[i] = -Math.Min(corners[0].X, corners[3].X);
                    progressions[i] = Math.Min(corners[0].Y, corners[1].Y);
                    lineSizes[i] = LineHeight(lines[i]);
                }
                else
                {
                    starts[i] = Math.Min(corners[0].X, corners[3].X);
                    ends[i] = Math.Max(corners[1].X, corners[2].X);
                    progressions[i] = Math.Min(corners[0].Y, corners[1].Y);
                    lineSizes[i] = LineHeight(lines[i]);
                }
            }

            // Extents are measured against the whole batch, so indentation and full-width tests
            // depend on the other lines passed in the same call.
            var globalStart = starts.Min();
            var globalEnd = ends.Max();
            var typicalLineSize = Median(lineSizes);
            // With a single line there are no gaps, so the array is empty rather than of negative
            // length.
            var gaps = new double[Math.Max(lines.Length - 1, 0)];
            for (var i = 0; i < gaps.Length; i++)
            {
                gaps[i] = Math.Abs(progressions[i + 1] - progressions[i]);
            }
            // A single gap gives no reliable typical spacing, so paragraph breaks by gap are only
            // inferred from three lines upward; zero disables the test.
            var typicalGap = gaps.Length >= 2 ? Median(gaps) : 0d;

            // Both tolerances scale with the median line size, so a 20 px text height makes a line
            // within 20 px of the far edge count as full and a start more than 20 px in count as
            // indented.
            for (var i = 0; i < lines.Length; i++)
            {
                // A line reaching the far side of the region was wrapped.
                var extendsFully = lines.Length > 1 && globalEnd - ends[i] < typicalLineSize * FullLineTolerance;
                var isIndented = starts[i] - globalStart > typicalLineSize * IndentThreshold;
                var breaksParagraph = i > 0 && typicalGap > 0 && Math.Abs(progressions[i] - progressions[i - 1]) > typicalGap * GapBreakRatio;

                var line = isRightToLeft && !vertical ? ReverseWordOrder(lines[i].Text) : lines[i].Text;
                AppendLine(line, isIndented, breaksParagraph);
                // Set after appending, so it decides whether the next line joins this one; it
                // carries across Append calls until Clear.
                pendingContinuation = extendsFully;
            }
        }

        /// <summary>
        /// The first line of the text is always written as is; later lines either join the previous
        /// one or start on a new line.
        /// </summary>
        private void AppendLine(string line, bool isIndented, bool isGapJump)
        {
            if (text.Length == 0)
            {
                text.Append(line);
                return;
            }

            if (pendingContinuation && !isIndented && !isGapJump)
            {
                if (joinsWithSpace)
                {
                    // A hyphen at the wrap point is treated as a word split, so it is removed and
                    // no space is added.
                    if (text[text.Length - 1] == '-')
                    {
                        // Remove the line break hyphen.
                        text.Remove(text.Length - 1, 1);
                    }
                    else
                    {
                        text.Append(' ');
                    }
                }
                text.Append(line);
                return;
            }

            text.AppendLine();
            text.Append(line);
        }

        /// <summary>
        /// Reverses the word order of a right-to-left line while keeping each
        /// word's own (left-to-right) character order.
        /// </summary>
        private static string ReverseWordOrder(string line)
        {
            // Splitting on single spaces keeps empty entries for repeated spaces, so spacing is
            // preserved after reversal.
            var words = line.Split(' ');
            Array.Reverse(words);
            return string.Join(' ', words);
        }

        private static double LineWidth(OcrLine line) => Distance(line.Corners[0], line.Corners[1]);

        private static double LineHeight(OcrLine line) => Distance(line.Corners[0], line.Corners[3]);

        private static double Distance(Windows.Foundation.Point a, Windows.Foundation.Point b) =>
            Math.Sqrt((a.X - b.X) * (a.X - b.X) + (a.Y - b.Y) * (a.Y - b.Y));

        /// <summary>
        /// Returns the median of <paramref name="values"/>; for an even count
        /// the two middle values are averaged.
        /// </summary>
        private static double Median(double[] values)
        {
            // Sorts a copy, so the caller's array order is unchanged; callers never pass an empty
            // array.
            var sorted = values.OrderBy(v => v).ToArray();
            var middle = sorted.Length / 2;
            return sorted.Length % 2 == 1
                ? sorted[middle]
                : (sorted[middle - 1] + sorted[middle]) / 2;
        }
    }
}
