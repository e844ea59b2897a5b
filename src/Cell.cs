/*
 * Holds the state of one simulated cell (position, energy, DNA-derived color, virtual CPU state
 * and lineage data) and updates the global counters in Config when it is created. One constructor
 * seeds a founding cell with random DNA, register and direction. The other derives a child from a
 * parent: it copies the parent's register and direction, copies the DNA with mutation when
 * Config.mutateOnReplication is set, and carries the dynasty fields over.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
namespace NaturalSelection
{
    public enum Direction : byte { East = 0, North, West, South };

    public class Cell
    {
        /// <summary>
        /// Shares the single Random instance held by Config, so cells and DNA draw from one random
        /// sequence.
        /// </summary>
        private static Random random = Config.random;

        public int x;
        public int y;
        public long energy;
        public Color color; // Color based in the DNA.
        public Dna dna;
        public int pointer; // Current gene pointer
        public byte reg; // A 16 value CPU register, shared by the DNA genes (virtual CPU).
        public Direction dir; // Current overviewing direction
        public int sleep; // Sleeps for a given number of steps
        public bool alive;
        public int generation;
        public int birth;
        public int birthDynasty;
        public Cell cellDynasty;


        /**
         * Construct a new "Adam" cell.
         */
        public Cell(int x, int y, long energy)
        {
            this.x = x;
            this.y = y;
            this.energy = energy;

            this.dna = new Dna();
            this.color = this.dna.getColor();
            
            this.pointer = 0;
            // Next(16) gives 0 to 15, and Next(4) below picks one of the four Direction values.
            this.reg = (byte)random.Next(16);
            this.dir = (Direction)(byte)random.Next(4);
            this.sleep = 0;
            this.alive = true;
            Config.aliveCells++;
            this.generation = 0;
            this.birth = Game1.steps;
            this.birthDynasty = Game1.steps;
            // A founding cell starts its own dynasty, so it is its own dynasty root and its
            // dynasty birth equals its own birth step.
            this.cellDynasty = this;
        }

        /**
         * Construct a new replicating cell (from a parent cell).
         */
        public Cell(int x, int y, long energy, Cell cell)
        {
            this.x = x;
            this.y = y;
            this.energy = energy;

            this.dna = new Dna(cell.dna, Config.mutateOnReplication);
            this.color = this.dna.getColor();

            this.pointer = 0;
            this.reg = cell.reg;
            this.dir = cell.dir;
            this.sleep = 0;
            this.alive = true;
            Config.aliveCells++;
            this.generation = cell.generation + 1;
            // Only a child can raise the generation record, because founding cells are always
            // generation 0.
            if (this.generation > Config.highestGeneration)
            {
                Config.highestGeneration = this.generation;
                Config.highestGenerationDna = this.dna;
            }
            this.birth = Game1.steps;
            this.birthDynasty = cell.birthDynasty;
            this.cellDynasty = cell.cellDynasty;
        }
    }
}
