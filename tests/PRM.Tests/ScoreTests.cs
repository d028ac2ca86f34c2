/*
 * Checks the disease activity scores computed by TestDataRepository, comparing each numeric result
 * and its band label against worked cases. CDAI, SDAI and DAPSA are plain sums, so their tests
 * rebuild the sum from the inputs. DAS28, ASDAS and BASDAI tests give expected values directly.
 * Most joint-based scores read their inputs from a patJointInfo built by Joints, and some put a
 * non-global value into its fields.
 */
using EVROTRA.JALLEBEX.PRM.Entities;
using EVROTRA.JALLEBEX.PRM.Entities.customEntities;
using EVROTRA.JALLEBEX.PRM.MainApp.Models;
using System.Collections.Generic;
using Xunit;

namespace PRM.Tests
{
    public class ScoreTests
    {
        /// <summary>
        /// xUnit creates a new class instance for each test case, so every case gets its own
        /// repository.
        /// </summary>
        private readonly TestDataRepository repository = new TestDataRepository();

        /// <summary>
        /// Fills all four fields. Callers may put other measures in the last slot: DAS28 passes ESR
        /// as ega, and DAPSA passes CRP as ega with uac zero.
        /// </summary>
        private static patJointInfo Joints(int tjc, int sjc, int uac, int ega)
        {
            return new patJointInfo { tjc = tjc, sjc = sjc, uac = uac, ega = ega };
        }

        /// <summary>
        /// Band edges shown by the cases: total 2 is Remission, 3 and 10 are Low, 11 and 22 are
        /// Moderate, and 23 is High.
        /// </summary>
        [Theory]
        [InlineData(1, 1, 0, 0, "Remission")]
        [InlineData(1, 1, 0, 1, "Low")]
        [InlineData(4, 4, 1, 1, "Low")]
        [InlineData(4, 4, 2, 1, "Moderate")]
        [InlineData(10, 10, 1, 1, "Moderate")]
        [InlineData(10, 10, 2, 1, "High")]
        public void Cdai_sums_counts_and_globals_into_bands(int tjc, int sjc, int uac, int ega, string band)
        {
            var result = repository.calculateCdaiTest(Joints(tjc, sjc, uac, ega));
            Assert.Equal(tjc + sjc + uac + ega, result.resValue);
            Assert.Equal(band, result.resIndicator);
        }

        /// <summary>
        /// Band edges shown by the cases: 3 is Remission, 4 and 11 are Low, 12 and 26 are Moderate,
        /// and 27 is High.
        /// </summary>
        [Theory]
        [InlineData(1, 1, 1, 0, 0, "Remission")]
        [InlineData(1, 1, 1, 0, 1, "Low")]
        [InlineData(5, 5, 1, 0, 0, "Low")]
        [InlineData(5, 5, 1, 1, 0, "Moderate")]
        [InlineData(10, 10, 3, 3, 0, "Moderate")]
        [InlineData(10, 10, 3, 3, 1, "High")]
        public void Sdai_adds_crp_to_cdai(int tjc, int sjc, int uac, int ega, int crp, string band)
        {
            var result = repository.calculateSdaiTest(Joints(tjc, sjc, uac, ega), new TestSdai { crp = crp });
            Assert.Equal(tjc + sjc + uac + ega + crp, result.resValue);
            Assert.Equal(band, result.resIndicator);
        }

        /// <summary>
        /// resValue is compared as an exact double, so the repository must round before returning.
        /// The cases also show where the bands change: an ESR of 41 gives 2.6 and Remission, 42
        /// gives 2.62 and Low, and 97 gives 3.2 and Moderate.
        /// </summary>
        [Theory]
        [InlineData(4, 9, 50, 20, 4.76, "Moderate")]
        [InlineData(0, 0, 0, 41, 2.6, "Remission")]
        [InlineData(0, 0, 0, 42, 2.62, "Low")]
        [InlineData(0, 0, 0, 95, 3.19, "Low")]
        [InlineData(0, 0, 0, 97, 3.2, "Moderate")]
        [InlineData(9, 9, 80, 60, 6.51, "High")]
        public void Das28_takes_esr_from_ega_and_global_from_uac(int tjc, int sjc, int uac, int esr, double value, string band)
        {
            var result = repository.calculateDas28Test(Joints(tjc, sjc, uac, esr));
            Assert.Equal(value, result.resValue);
            Assert.Equal(band, result.resIndicator);
        }

        /// <summary>
        /// Band edges shown by the cases: 4 is Remission, 5 and 14 are Low, 15 is Moderate, and 29
        /// is High.
        /// </summary>
        [Theory]
        [InlineData(1, 1, 1, 1, 0, "Remission")]
        [InlineData(1, 1, 1, 1, 1, "Low")]
        [InlineData(4, 4, 2, 2, 2, "Low")]
        [InlineData(4, 4, 2, 2, 3, "Moderate")]
        [InlineData(10, 10, 4, 4, 1, "High")]
        public void Dapsa_adds_pain_global_and_crp(int tjc, int sjc, int pja, int pp, int crp, string band)
        {
            var result = repository.calculateDapsaTest(Joints(tjc, sjc, 0, crp), new TestDapsa { pja = pja, pp = pp });
            Assert.Equal(tjc + sjc + pja + pp + crp, result.resValue);
            Assert.Equal(band, result.resIndicator);
        }

        /// <summary>
        /// The inputs go in as separate arguments rather than a patJointInfo. The cases where 2.1
        /// gives Low or High, and 3.5 gives High or Very High, show that the band depends on more
        /// than the rounded value.
        /// </summary>
        [Theory]
        [InlineData(6, 5, 7, 3, 20, 3.77, "Very High")]
        [InlineData(0, 0, 6, 0, 2, 1.3, "Inactive")]
        [InlineData(0, 0, 2, 4, 3, 1.3, "Low")]
        [InlineData(0, 0, 0, 3, 25, 2.1, "Low")]
        [InlineData(0, 0, 1, 5, 16, 2.1, "High")]
        [InlineData(0, 0, 10, 9, 20, 3.5, "High")]
        [InlineData(0, 0, 9, 8, 28, 3.5, "Very High")]
        public void Asdas_crp_follows_the_published_formula_and_bands(int spinal, int stiff, int pga, int peripheral, int crp, double value, string band)
        {
            var result = repository.calculateAsdas(spinal, stiff, pga, peripheral, crp);
            Assert.Equal(value, result.resValue);
            Assert.Equal(band, result.resIndicator);
        }

        [Fact]
        public void Basdai_halves_the_two_stiffness_items_and_is_active_from_four()
        {
            // Expected value: (5+4+3+2 + (6+4)/2) / 5 = 19/5 = 3.8. Changing fatigue to 6 gives
            // 20/5 = 4.0, which is the lowest value marked Active.
            var high = new testBasdai { fatigue = 5, spinalpain = 4, peripheralarthritis = 3, enthesitis = 2, intensityOfMorningStiffness = 6, durationOfMorningStiffness = 4 };
            Assert.Equal(3.8, repository.calculateBasdaiTest(high).resValue);
            Assert.Equal("Inactive", repository.calculateBasdaiTest(high).resIndicator);
            high.fatigue = 6;
            Assert.Equal(4.0, repository.calculateBasdaiTest(high).resValue);
            Assert.Equal("Active", repository.calculateBasdaiTest(high).resIndicator);
        }

        [Fact]
        public void Sledai_weighs_urinary_and_ticked_items()
        {
            var none = repository.calculateSleTest(new TestExtraEntities(), new DummySle());
            Assert.Equal(0, none.resValue);
            Assert.Equal("None", none.resIndicator);

            // Only "YES" counts for the urinary fields, so u2 = " " adds nothing. The expected
            // total of 15 is 4 for u1 plus 8, 2 and 1 for the three listed items.
            var sle = new DummySle { u1 = "YES", u2 = " ", items = new List<string> { "Seizure", "Alopia", "Fever" } };
            var result = repository.calculateSleTest(new TestExtraEntities(), sle);
            Assert.Equal(4 + 8 + 2 + 1, result.resValue);
            Assert.Equal("High", result.resIndicator);

            // The first argument may be null. The later cases check only the band.
            Assert.Equal("Mild", repository.calculateSleTest(null, new DummySle { u1 = "YES", items = new List<string> { "Fever" } }).resIndicator);
            Assert.Equal("Moderate", repository.calculateSleTest(null, new DummySle { u1 = "YES", u2 = "YES", items = new List<string> { "NewRash" } }).resIndicator);
            Assert.Equal("Very High", repository.calculateSleTest(null, new DummySle { items = new List<string> { "CVA", "Vasculitis", "Myositis" } }).resIndicator);
        }
    }
}
