/*
 * Holds the simulation settings and running statistics as static fields. LoadFile fills the
 * settings from the application's appSettings. It must run before any Cell or Dna is constructed,
 * because their constructors read fields such as initGenes and mutateOnReplication, which would
 * otherwise still be zero and false. The statistics fields start at zero or null. The Cell and Dna
 * constructors update them, recording the alive-cell count, the highest generation and the longest
 * DNA, together with the DNA that set each record.
 */
using System;
using System.Configuration;

namespace NaturalSelection
{
    public enum RenderType { DNA = 0, ENERGY, SIMPLE };

    public class Config
    {
        /// <summary>
        /// This is the one Random instance that Cell and Dna copy into their own static fields when
        /// those types are initialized.
        /// </summary>
        public static Random random = new Random();

        public static int pondWidth;
        public static int pondHeight;
        public static int cellSize;
        public static int initGenes;
        public static long initEnergy;
        public static long initCellEnergy;
        public static int cellEnergyDeath;
        public static int isKinMaxDifference;
        public static double failedReplicationPenalty;
        public static double failedConsumationPenalty;
        public static bool freeIfStatements;
        public static int genesToExecuteOnIfStatement;
        public static bool mutateOnReplication;
        public static double mutateSubstitutionRate;
        public static double mutateInsertionRate;
        public static int mutateInsertionMaxSize;
        public static double mutateDeletionRate;
        public static int mutateDeletionMaxSize;
        public static RenderType renderType;
        public static bool consoleMutations;
        public static bool consoleDna;

        /// <summary>
        /// These are statistics, not settings: LoadFile never touches them, so calling it again
        /// keeps their current values.
        /// </summary>
        public static long pondEnergy = 0;
        public static int longestDnaLength = 0;
        public static int aliveCells = 0;
        public static int deadCells = 0;
        public static int highestGeneration = 0;
        public static int oldestCell = 0;
        public static int oldestLivingCell = 0;
        public static int oldestDynasty = 0;
        public static int oldestDynastyGenerations = 0;
        public static int oldestLivingDynasty = 0;
        public static int oldestLivingDynastyGenerations = 0;
        public static long deadBioMass = 0;
        public static long deadBioMassLast = 0;
        public static long pondChanges = 0;
        public static long pondChangesStep = 0;
        public static Dna longestDna;
        public static Dna highestGenerationDna;
        public static Dna oldestCellDna;
        public static Dna oldestLivingCellDna;
        public static Dna oldestDynastyDna;
        public static Dna oldestDynastyCurrentDna;
        public static Dna oldestLivingDynastyDna;
        public static Dna oldestLivingDynastyCurrentDna;

        /// <summary>
        /// Reads each setting by key. A missing key or an unparsable value makes the Parse call
        /// throw, and LoadFile stops there, leaving the later fields unchanged. Some keys differ
        /// from the field names: cellSize comes from pondTileSize, initGenes from initCellGenes and
        /// initEnergy from pondEnergy.
        /// </summary>
        public static void LoadFile()
        {
            pondWidth = Int32.Parse(ConfigurationManager.AppSettings["pondWidth"]);
            pondHeight = Int32.Parse(ConfigurationManager.AppSettings["pondHeight"]);
            cellSize = Int32.Parse(ConfigurationManager.AppSettings["pondTileSize"]);
            initGenes = Int32.Parse(ConfigurationManager.AppSettings["initCellGenes"]);
            initEnergy = Int64.Parse(ConfigurationManager.AppSettings["pondEnergy"]);
            initCellEnergy = Int64.Parse(ConfigurationManager.AppSettings["initCellEnergy"]);
            cellEnergyDeath = Int32.Parse(ConfigurationManager.AppSettings["cellEnergyDeath"]);
            isKinMaxDifference = Int32.Parse(ConfigurationManager.AppSettings["isKinMaxDifference"]);
            failedReplicationPenalty = Double.Parse(ConfigurationManager.AppSettings["failedReplicationPenalty"]);
            failedConsumationPenalty = Double.Parse(ConfigurationManager.AppSettings["failedConsumationPenalty"]);
            freeIfStatements = Boolean.Parse(ConfigurationManager.AppSettings["freeIfStatements"]);
            genesToExecuteOnIfStatement = Int32.Parse(ConfigurationManager.AppSettings["genesToExecuteOnIfStatement"]);
            mutateOnReplication = Boolean.Parse(ConfigurationManager.AppSettings["mutateOnReplication"]);
            mutateSubstitutionRate = Double.Parse(ConfigurationManager.AppSettings["mutateSubstitutionRate"]);
            mutateInsertionRate = Double.Parse(ConfigurationManager.AppSettings["mutateInsertionRate"]);
            mutateInsertionMaxSize = Int32.Parse(ConfigurationManager.AppSettings["mutateInsertionMaxSize"]);
            mutateDeletionRate = Double.Parse(ConfigurationManager.AppSettings["mutateDeletionRate"]);
            mutateDeletionMaxSize = Int32.Parse(ConfigurationManager.AppSettings["mutateDeletionMaxSize"]);
            // Matching is exact and case-sensitive, so a lowercase or padded value counts as
            // invalid and falls back to DNA with a console message instead of throwing.
            string renderTypeAux = ConfigurationManager.AppSettings["renderType"];
            if (renderTypeAux == "DNA")
            {
                renderType = RenderType.DNA;
            }
            else if (renderTypeAux == "ENERGY")
            {
                renderType = RenderType.ENERGY;
            }
            else if (renderTypeAux == "SIMPLE")
            {
                renderType = RenderType.SIMPLE;
            }
            else
            {
                renderType = RenderType.DNA;
                Console.WriteLine("ERROR! Invalid renderType value. Chooses default: \"DNA\"");
            }
            // In the settings these two keys are named consolePrintMutations and consolePrintDna.
            consoleMutations = Boolean.Parse(ConfigurationManager.AppSettings["consolePrintMutations"]);
            consoleDna = Boolean.Parse(ConfigurationManager.AppSettings["consolePrintDna"]);
        }
    }
}
