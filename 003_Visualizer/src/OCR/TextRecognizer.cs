using Microsoft.ML.OnnxRuntime;
using Microsoft.ML.OnnxRuntime.Tensors;
using OpenCvSharp;
using System.Text;

namespace Visualizer.OCR
{
    /// <summary>
    /// Recognizes text inside cropped regions using a CTC recognition model.
    /// </summary>
    public sealed class TextRecognizer : IDisposable
    {
        /// <summary>Fixed input height of the recognition model.</summary>
        private const int ImgHeight = 48;

        /// <summary>Minimum input width of the recognition model.</summary>
        private const int BaseImgWidth = 320;

        /// <summary>Maximum number of crops recognized in a single inference.</summary>
        private const int BatchNum = 6;

        private readonly InferenceSession session;
        private readonly string[] characters;

        /// <summary>
        /// Initializes a new instance of the TextRecognizer class.
        /// </summary>
        public TextRecognizer(string modelPath)
        {
            using var options = new SessionOptions { EnableCpuMemArena = false };
            session = new InferenceSession(modelPath, options);

            // The character dictionary is embedded in the model metadata,
            // one character per line.
            if (!session.ModelMetadata.CustomMetadataMap.TryGetValue("character", out var dict))
            {
                throw new InvalidOperationException("rec model has no embedded character dictionary");
            }
            var lines = dict.Split('\n').Select(l => l.TrimEnd('\r')).ToList();
            // A trailing newline in the metadata would otherwise add an empty dictionary entry and
            // shift the space index.
            if (lines.Count > 0 && lines[^1].Length == 0)
            {
                lines.RemoveAt(lines.Count - 1);
            }
            // Index 0 is the CTC blank, index 1..N maps to the dictionary,
            // and the final entry is the space character.
            characters = [string.Empty, .. lines, " "];
        }

        /// <summary>
        /// Recognizes text in the specified cropped line images.
        /// </summary>
        public (string Text, float Score)[] Recognize(List<Mat> crops)
        {
            var results = new (string Text, float Score)[crops.Count];
            if (crops.Count == 0)
            {
                return results;
            }

            // Sort by aspect ratio to minimize padding waste within a batch.
            var order = Enumerable.Range(0, crops.Count)
                .OrderBy(i => (double)crops[i].Cols / crops[i].Rows)
                .ToArray();

            for (var batchStart = 0; batchStart < crops.Count; batchStart += BatchNum)
            {
                var batchEnd = Math.Min(crops.Count, batchStart + BatchNum);
                var batchLen = batchEnd - batchStart;

                // The batch width starts at the 320x48 base ratio and widens to fit the widest
                // crop in the batch.
                var maxWhRatio = BaseImgWidth / (double)ImgHeight;
                for (var i = batchStart; i < batchEnd; i++)
                {
                    var crop = crops[order[i]];
                    maxWhRatio = Math.Max(maxWhRatio, (double)crop.Cols / crop.Rows);
                }
                // Because crops are sorted by aspect ratio, each batch holds similar widths and
                // little padding.
                var width = (int)(ImgHeight * maxWhRatio);

                var tensor = new DenseTensor<float>(new[] { batchLen, 3, ImgHeight, width });
                for (var i = batchStart; i < batchEnd; i++)
                {
                    var crop = crops[order[i]];
                    var cropRatio = (double)crop.Cols / crop.Rows;
                    // Ceiling can exceed the batch width by one pixel for the widest crop, hence
                    // the cap.
                    var resizeW = (int)Math.Ceiling(ImgHeight * cropRatio);
                    if (resizeW > width)
                    {
                        resizeW = width;
                    }
                    using var resized = new Mat();
                    Cv2.Resize(crop, resized, new OpenCvSharp.Size(resizeW, ImgHeight));
                    ImageTensor.FillBatchSlot(tensor, i - batchStart, resized);
                }

                using var outputs = session.Run(new[] { NamedOnnxValue.CreateFromTensor("x", tensor) });
                var output = outputs.First().AsTensor<float>();
                // The output is [N, T, C] of per-step class probabilities.
                var seqLen = output.Dimensions[1];
                var classes = output.Dimensions[2];
                var probabilities = output.ToArray();

                for (var i = batchStart; i < batchEnd; i++)
                {
                    // Results are stored back at the crop's original index, so output order
                    // matches input order.
                    results[order[i]] = CtcDecode(probabilities, i - batchStart, seqLen, classes);
                }
            }

            return results;
        }

        /// <summary>
        /// Greedily decodes the CTC output of one batch slot and returns the
        /// text with the mean probability of its characters.
        /// </summary>
        private (string Text, float Score) CtcDecode(float[] data, int batchIndex, int steps, int classes)
        {
            var text = new StringBuilder();
            double scoreSum = 0;
            var count = 0;
            var previous = -1;
            // The output buffer is flat [N, T, C]; each slot occupies steps * classes values.
            var offset = batchIndex * steps * classes;
            for (var t = 0; t < steps; t++)
            {
                var row = offset + t * classes;
                var best = 0;
                var bestScore = data[row];
                for (var c = 1; c < classes; c++)
                {
                    if (data[row + c] > bestScore)
                    {
                        bestScore = data[row + c];
                        best = c;
                    }
                }

                // Drop blanks and collapse repeated tokens.
                var emit = best != previous && best != 0;
                // Updating on blanks too lets a character repeated across a blank be emitted
                // twice.
                previous = best;
                if (emit)
                {
                    // Class indices beyond the dictionary are still scored but add no text.
                    if (best < characters.Length)
                    {
                        text.Append(characters[best]);
                    }
                    scoreSum += bestScore;
                    count++;
                }
            }
            return (text.ToString(), count == 0 ? 0f : (float)(scoreSum / count));
        }

        public void Dispose() => session.Dispose();
    }
}
