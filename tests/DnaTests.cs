// Tests of the DNA model's comparison of two DNAs.
using System.Collections.Generic;
using Xunit;

namespace NaturalSelection.Tests
{
    public class DnaTests
    {
        /// <summary>
        /// Builds a Dna from raw gene bytes and keeps length equal to the number of genes given.
        /// </summary>
        static Dna Of(params byte[] genes)
        {
            Dna dna = new Dna();
            dna.gene = new List<byte>(genes);
            dna.length = genes.Length;
            return dna;
        }

        [Fact]
        public void DifferenceCountsNibblesAndTwoForEachExtraGeneEitherWayRound()
        {
            Dna shorter = Of(0x12, 0x34, 0x56);
            Dna longer = Of(0x12, 0x35, 0x56, 0x00, 0xFF);

            // Only the second gene differs, 0x34 against 0x35, in one nibble, which adds 1; the
            // two extra genes add 2 each, so the total is 5, and the same total is expected from
            // either side.
            Assert.Equal(5, shorter.getDnaDifference(longer));
            Assert.Equal(5, longer.getDnaDifference(shorter));
        }
    }
}
