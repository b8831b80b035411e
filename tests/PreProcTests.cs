/*
 * xUnit tests for the preprocessing helpers: row sampling and train/validate splitting,
 * Gaussian-noise enlargement of class samples, mean and deviation, distinct random draws and a
 * normal random generator. Each test writes its input lines to a file in the instance's temp
 * folder, calls the helper, then reads the output file back as lines and compares them with the
 * input. xUnit builds a new instance per test, so every test gets its own folder.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Cluster.Common;
using Cluster.PreProc;
using Xunit;

namespace Cluster.Tests
{
    public class PreProcTests
    {
        /// <summary>
        /// A GUID-named folder keeps parallel or repeated tests from reading each other's files.
        /// </summary>
        private readonly string dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString())).FullName;

        private string Write(string name, IEnumerable<string> lines)
        {
            string file = Path.Combine(dir, name);
            File.WriteAllLines(file, lines);
            return file;
        }

        private static List<string> Rows(string file) => File.ReadAllLines(file).ToList();

        [Fact]
        public void Sparse_DrawsDistinctRowsInInputOrder_AndCopiesAtRatioOne()
        {
            // Data lines look like "3, 30"; the space after the comma stays, so output rows are
            // matched against these as exact strings.
            var input = Enumerable.Range(0, 10).Select(i => $"{i}, {i * 10}").ToList();
            string inFile = Write("in.csv", new[] { "no,val" }.Concat(input));
            string outFile = Path.Combine(dir, "out.csv");

            // With ratio 0.3 over the 10 data lines, exactly 3 distinct rows are expected, all of
            // them data lines, so the header must not appear.
            PreProcBiz.Sparse(inFile, outFile, 1, 0.3);
            var rows = Rows(outFile);
            Assert.Equal(3, rows.Distinct().Count());
            Assert.All(rows, r => Assert.Contains(r, input));
            // Sorting the output by each row's position in the input and finding it unchanged
            // shows the sampled rows keep their input order.
            Assert.Equal(rows.OrderBy(r => input.IndexOf(r)), rows);

            // At ratio 1 the output must match the input file character for character, header
            // included.
            PreProcBiz.Sparse(inFile, outFile, 1, 1);
            Assert.Equal(File.ReadAllText(inFile), File.ReadAllText(outFile));
        }

        [Fact]
        public void SparseSplit_CoversEachRowOnce()
        {
            var input = Enumerable.Range(0, 10).Select(i => $"{i}, {i + 0.5}").ToList();
            string inFile = Write("in.csv", input);
            string train = Path.Combine(dir, "train.csv"), validate = Path.Combine(dir, "validate.csv");

            // 0.7 of 10 lines gives 7 train rows and 3 validate rows; the sorted union must equal
            // the sorted input, so no row is lost or duplicated.
            SparseHelper.Sparse(inFile, train, validate, 0, 0.7);

            Assert.Equal(7, Rows(train).Count);
            Assert.Equal(3, Rows(validate).Count);
            Assert.Equal(input.OrderBy(r => r), Rows(train).Concat(Rows(validate)).OrderBy(r => r));
        }

        /// <summary>
        /// Rows whose first field contains '_' are copies; each is paired with the row named by the
        /// part before '_' (c_1 goes with c) and may differ from it in valueCol by at most its
        /// class's std, plus 1e-4 for float rounding.
        /// </summary>
        private static void AssertCopiesWithinStd(List<string[]> rows, int valueCol, Dictionary<string, float> std)
        {
            foreach (var copy in rows.Where(r => r[0].Contains("_")))
            {
                var original = rows.Single(r => r[0] == copy[0].Split('_')[0]);
                float diff = Math.Abs(float.Parse(copy[valueCol]) - float.Parse(original[valueCol]));
                Assert.True(diff <= std[copy[1]] + 1e-4, $"{string.Join(",", copy)} vs {string.Join(",", original)}");
            }
        }

        [Fact]
        public void Enlarge_WritesOriginalsThenCopiesWithinClassStd()
        {
            // 类0: 1、3 (std 1)；类1: 10、14 (std 2)
            string inFile = Write("in.csv", new[] { "0,1", "0,3", "1,10", "1,14" });
            string outFile = Path.Combine(dir, "out.csv");

            // 4 input rows with multiple 3 must give 12 rows: for each class in turn, its
            // originals, then 2 copies per original, so rows 0–1 and 6–7 are originals and rows
            // 2–5 and 8–11 are copies.
            SampleHelper.Enlarge(inFile, outFile, true, 3, 0);
            var lines = Rows(outFile);
            var rows = lines.Select(l => l.Split(',')).ToList();
            Assert.Equal(12, rows.Count);
            Assert.Equal(new[] { "0,1", "0,3" }, lines.Take(2));
            Assert.All(rows.Skip(2).Take(4), r => Assert.Equal("0", r[0]));
            Assert.Equal(new[] { "1,10", "1,14" }, lines.Skip(6).Take(2));
            // Each source value is listed twice because both copies of an original are expected
            // next to each other; for example, the two copies of 10 must lie in [8, 12].
            float[] originals = { 1, 1, 3, 3, 10, 10, 14, 14 }, stds = { 1, 1, 1, 1, 2, 2, 2, 2 };
            var copies = rows.Skip(2).Take(4).Concat(rows.Skip(8)).Select(r => float.Parse(r[1])).ToList();
            for (int i = 0; i < 8; i++)
                Assert.InRange(copies[i], originals[i] - stds[i] - 1e-4, originals[i] + stds[i] + 1e-4);

            // 无类别列时全部为类 "0"
            string plain = Write("plain.csv", new[] { "v", "1", "3" });
            // The header v must not reach the output; with multiple 2, two copies follow the two
            // originals.
            SampleHelper.Enlarge(plain, outFile, false, 2, 1);
            lines = Rows(outFile);
            Assert.Equal(new[] { "0,1", "0,3" }, lines.Take(2));
            Assert.Equal(4, lines.Count);
            // Copy order is not checked here, so one bound covers both originals ± std 1: 1 − 1 =
            // 0 up to 3 + 1 = 4.
            Assert.All(lines.Skip(2), l => Assert.InRange(float.Parse(l.Split(',')[1]), 0f - 1e-4f, 4f + 1e-4f));
        }

        [Fact]
        public void EnlargeWithColName_UsesMultiplePerClassAndNamesCopies()
        {
            // 如文档所举 [2,3]：1# 为 2 组、2# 为 3 组
            string inFile = Write("in.csv", new[] { "name,class,v", "c,1,10", "d,1,14", "e,2,5", "f,2,7" });
            string outFile = Path.Combine(dir, "out.csv");

            // {2, 3} means class 1 ends up with 2 groups (originals plus one copy each) and class
            // 2 with 3 groups (originals plus two copies each); copies are named original_k.
            SampleHelper.EnlargeWithColName(inFile, outFile, new List<int> { 2, 3 }, 1);
            var rows = Rows(outFile).Select(l => l.Split(',')).ToList();

            Assert.Equal(new[] { "c", "d", "c_1", "d_1", "e", "f", "e_1", "e_2", "f_1", "f_2" }, rows.Select(r => r[0]));
            Assert.Equal(new[] { "1", "1", "1", "1", "2", "2", "2", "2", "2", "2" }, rows.Select(r => r[1]));
            // Class 1 values 10 and 14 give std 2; class 2 values 5 and 7 give std 1.
            AssertCopiesWithinStd(rows, 2, new Dictionary<string, float> { ["1"] = 2, ["2"] = 1 });
        }

        [Fact]
        public void GetMeanSTD_GivesPopulationDeviation_AndNullWhenEmpty()
        {
            // {1, 3} has mean 2 and deviations ±1, so the population std is sqrt((1 + 1) / 2) = 1;
            // the sample std would be about 1.414.
            Assert.Equal(new[] { 2f, 1f }, GaussDistribution.GetMeanSTD(new float[] { 1, 3 }));
            Assert.Null(GaussDistribution.GetMeanSTD(new float[0]));
        }

        [Fact]
        public void GetRandomNums_DrawsDistinctNumbersIncludingMax()
        {
            // 5 distinct values from the 7 candidates 3..9, both ends included.
            var nums = RandomHelper.GetRandomNums(5, 3, 9);
            Assert.Equal(5, nums.Distinct().Count());
            Assert.All(nums, n => Assert.InRange(n, 3, 9));

            // 只取1个时，上限也应能被抽中
            bool maxDrawn = false;
            // With fair draws from {0, 1}, the chance of 200 draws without a 1 is 2^-200.
            for (int i = 0; i < 200 && !maxDrawn; i++)
            {
                maxDrawn = RandomHelper.GetRandomNums(1, 0, 1)[0] == 1;
                System.Threading.Thread.Sleep(1);
            }
            Assert.True(maxDrawn);
        }

        [Fact]
        public void GaussianRNG_HasZeroMeanUnitDeviation()
        {
            var rng = new GaussianRNG();
            // With 5000 samples the mean's standard error is about 1/sqrt(5000) ≈ 0.014, so ±0.1
            // allows about 7 of them and the test will not fail by chance.
            double[] x = Enumerable.Range(0, 5000).Select(_ => rng.Next()).ToArray();
            double mean = x.Average();
            double sd = Math.Sqrt(x.Select(v => (v - mean) * (v - mean)).Average());
            Assert.InRange(mean, -0.1, 0.1);
            Assert.InRange(sd, 0.9, 1.1);
        }
    }
}
