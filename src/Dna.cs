/*
 * Represents a genome as a list of bytes, built either at random or by copying a parent with
 * optional mutation, and updates the longest-DNA record in Config either way. Each byte is read as
 * two 4-bit halves, which the comparison and string methods treat separately. getColor maps the
 * sum of the genes onto a red-green-blue ramp, getDnaDifference scores how far two genomes differ,
 * and the toString overloads render each gene as two hex digits.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
namespace NaturalSelection
{
    public class Dna
    {
        private static Random random = Config.random;

        public List<byte> gene;
        /// <summary>
        /// Every mutation step resets this from gene.Count after changing the list. The loops below
        /// use it as their bound, so it has to stay in step with the list.
        /// </summary>
        public int length; // Contem length == gene.Length


        /**
         * Construct a new random DNA.
         */
        public Dna()
        {
            // The founding size comes from Config.initGenes, so Config.LoadFile must have run
            // first; with zero the DNA starts empty.
            this.length = Config.initGenes;
            this.gene = new List<byte>();
            byte[] randomGenes = new byte[this.length];
            random.NextBytes(randomGenes);
            this.gene.AddRange(randomGenes);

            if (this.length > Config.longestDnaLength)
            {
                Config.longestDnaLength = this.length;
                Config.longestDna = this;
            }
        }

        /**
         * Construct a new DNA based on a parent DNA.
         */
        public Dna(Dna dna, bool mutate)
        {
            // Genes are copied into a new list one by one, so mutating this DNA later leaves the
            // parent's list unchanged.
            this.length = dna.length;
            this.gene = new List<byte>();
            for (int i = 0; i < this.length; i++)
            {
                byte geneAux = dna.gene[i];
                this.gene.Add(geneAux);
            }

            // Mutation runs as three passes in a fixed order: substitution, then insertion, then
            // deletion. Each pass gives every current position its own random trial against that
            // pass's rate.
            if (mutate)
            {
                int k;
                for (k = 0; k < this.length; k++)
                { // Each time a pair
                    // Substitution mutation: Swap two genes (overwriting)
                    if (random.NextDouble() <= Config.mutateSubstitutionRate)
                    {
                        // The partner index may equal k, in which case nothing changes. A swap
                        // keeps the gene count and the set of values, so it never changes the sum
                        // that getColor uses.
                        int k2 = random.Next(this.length);
                        byte aux = this.gene[k2];
                        this.gene[k2] = this.gene[k];
                        this.gene[k] = aux;
                        if (Config.consoleMutations)
                        {
                            Console.WriteLine(Game1.steps + ": Mutation: Subsitution, index " + k + " <=> " + k2 + " (" + this.length + ")");
                        }
                    }
                }
                // The bound uses <= so k can equal length, which lets genes be appended at the
                // end. Because length is reread on each pass, insertions lengthen the loop, and
                // the next positions visited are the genes just inserted, which get their own
                // insertion trials.
                for (k = 0; k <= this.length; k++)
                { 
                    // Insertion mutation: Insert new random genes
                    if (random.NextDouble() <= Config.mutateInsertionRate)
                    {
                        // Inserts 1 to mutateInsertionMaxSize random bytes before position k; with
                        // a max size of 3, quantity is 1, 2 or 3.
                        int quantity = 1 + random.Next(Config.mutateInsertionMaxSize);
                        byte[] randomGenes = new byte[quantity];
                        random.NextBytes(randomGenes);
                        this.gene.InsertRange(k, randomGenes);
                        this.length = this.gene.Count;
                        if (Config.consoleMutations)
                        {
                            Console.WriteLine(Game1.steps + ": Mutation: Insertion, " + quantity + " genes => index " + k + " (" + this.length + ")");
                        }
                    }
                }
                for (k = 0; k < this.length; k++)
                { 
                    // Delete mutation: Delete random gene
                    if (random.NextDouble() <= Config.mutateDeletionRate)
                    {
                        // quantity starts between 1 and mutateDeletionMaxSize and is clamped
                        // twice: first so it never covers the whole list, then so it stops at the
                        // end. With length 10, k 8 and a draw of 5, it becomes 2 and removes
                        // indices 8 and 9, leaving 8 genes. A one-gene DNA clamps to zero and is
                        // left as is, so deletion never empties a non-empty DNA.
                        int quantity = 1 + random.Next(Config.mutateDeletionMaxSize);
                        if (quantity >= this.length)
                        {
                            quantity = this.length - 1;
                        }
                        if (this.length - k < quantity)
                        {
                            quantity = this.length - k;
                        }
                        this.gene.RemoveRange(k, quantity);
                        this.length = this.gene.Count;
                        if (Config.consoleMutations)
                        {
                            Console.WriteLine(Game1.steps + ": Mutation: Deletion, index " + k + " => " + quantity + " genes (" + this.length + ")");
                        }
                    }
                }
            }

            // This check sees the length after all mutations, and only this constructor prints the
            // new record.
            if (this.length > Config.longestDnaLength)
            {
                Config.longestDnaLength = this.length;
                Config.longestDna = this;
                Console.WriteLine(Game1.steps + ": New Longest DNA Record: " + Config.longestDnaLength);
            }
        }

        /**
         * Get the color related to DNA.
         * The sum of all genes bytes are used.
         * Returned a possible 768 range, and is distributed between the RGB range: [255, 255, 255]
         */
        public Color getColor()
        {
            // Sums all genes, keeps the remainder mod 768, and splits it into three 256-wide
            // bands, each fading one channel out while another rises. A sum of 300 falls in the
            // second band and gives r 0, g 211, b 44. A sum of 100 gives r 155, g 100, b 0.
            int colorAmount = 0;
            for (int i = 0; i < this.length; i++)
            {
                colorAmount += this.gene[i];
            }
            colorAmount = colorAmount % 768;

            int r, g, b;
            if (colorAmount < 256) //R
            {
                r = 256 - colorAmount - 1;
                g = colorAmount;
                b = 0;
            }
            else if (colorAmount < 512) //G
            {
                r = 0;
                g = 512 - colorAmount - 1;
                b = colorAmount - 256;
            }
            else if (colorAmount < 768) //B
            {
                r = colorAmount - 512;
                g = 0;
                b = 768 - colorAmount;
            }
            else
            {
                r = 255;
                g = 255;
                b = 255;
            }
            return new Color(r, g, b);
        }

        /**
         * Get the difference between two DNAs
         * The sum of genes differences.
         * The range between the size is a 2x penalty
         */
        public int getDnaDifference(Dna otherDna)
        {
            // dif is the length gap, made positive when this DNA is the shorter one; only the
            // overlapping part is compared gene by gene.
            int dif = this.length - otherDna.length;
            Dna smallerDna, longerDna;
            if (dif < 0)
            {
                dif = Math.Abs(dif);
                smallerDna = this;
                longerDna = otherDna;
            }
            else
            {
                smallerDna = otherDna;
                longerDna = this;
            }

            int difCount = 0;
            for (int i = 0; i < smallerDna.length; i++)
            {
                byte gene1 = smallerDna.gene[i];
                byte gene2 = longerDna.gene[i];

                // Each overlapping gene adds 1 for each differing 4-bit half, so 0 to 2 per
                // position. Each gene of the longer DNA past the overlap adds 2. For lengths 5 and
                // 3 where only one overlapping pair differs, 0x12 against 0x13, the result is 1 +
                // 2*2 = 5.
                if ((gene1 & 0xF0) != (gene2 & 0xF0))
                    difCount++;
                if ((gene1 & 0x0F) != (gene2 & 0x0F))
                    difCount++;
            }
            difCount += (dif * 2);
            return difCount;
        }

        /**
         * Convert a specific gene on DNA, to a string (MSB + LSB).
         */
        public string toString(int index)
        {
            // Renders the high half and then the low half as one uppercase hex digit each, so a
            // gene of 0x0A becomes 0A. Every 4-bit value has a case, so the result always has two
            // characters.
            int hb = this.gene[index] & 0xF0;
            int lb = this.gene[index] & 0x0F;
            string ret = "";
            switch (hb)
            {
                case 0x00:
                    ret = "0";
                    break;
                case 0x10:
                    ret = "1";
                    break;
                case 0x20:
                    ret = "2";
                    break;
                case 0x30:
                    ret = "3";
                    break;
                case 0x40:
                    ret = "4";
                    break;
                case 0x50:
                    ret = "5";
                    break;
                case 0x60:
                    ret = "6";
                    break;
                case 0x70:
                    ret = "7";
                    break;
                case 0x80:
                    ret = "8";
                    break;
                case 0x90:
                    ret = "9";
                    break;
                case 0xA0:
                    ret = "A";
                    break;
                case 0xB0:
                    ret = "B";
                    break;
                case 0xC0:
                    ret = "C";
                    break;
                case 0xD0:
                    ret = "D";
                    break;
                case 0xE0:
                    ret = "E";
                    break;
                case 0xF0:
                    ret = "F";
                    break;
            }
            switch (lb)
            {
                case 0x00:
                    ret = ret + "0";
                    break;
                case 0x01:
                    ret = ret + "1";
                    break;
                case 0x02:
                    ret = ret + "2";
                    break;
                case 0x03:
                    ret = ret + "3";
                    break;
                case 0x04:
                    ret = ret + "4";
                    break;
                case 0x05:
                    ret = ret + "5";
                    break;
                case 0x06:
                    ret = ret + "6";
                    break;
                case 0x07:
                    ret = ret + "7";
                    break;
                case 0x08:
                    ret = ret + "8";
                    break;
                case 0x09:
                    ret = ret + "9";
                    break;
                case 0x0A:
                    ret = ret + "A";
                    break;
                case 0x0B:
                    ret = ret + "B";
                    break;
                case 0x0C:
                    ret = ret + "C";
                    break;
                case 0x0D:
                    ret = ret + "D";
                    break;
                case 0x0E:
                    ret = ret + "E";
                    break;
                case 0x0F:
                    ret = ret + "F";
                    break;
            }
            return ret;
        }

        /**
         * Convert a DNA to a string
         */
        public string toString()
        {
            // Joins all genes with single spaces and no trailing space, giving for example 0A FF
            // 12; an empty DNA gives an empty string.
            string ret = "";
            for (int i = 0; i < this.length; i++)
            {
                if (i != 0)
                {
                    ret += " ";
                }
                ret += this.toString(i);
            }
            return ret;
        }
    }
}
