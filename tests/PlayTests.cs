/*
 * Plays levels by editing the live game state directly. The sea is emptied, fish and sharks are
 * placed by hand, frames are stepped, and the tests check eating, dying, respawning, timers,
 * pickups, pausing and how each game type ends. Placement relies on a mouth 190 times scale in
 * front of a fish's position, shared by PlayerMouth and FishWithMouthAt. A shark is placed 220
 * times its scale in front of the player instead.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Input;
using Xunit;

namespace NaturalSelection.Tests
{
    [Collection("Game")]
    public class PlayTests
    {
        readonly GameFixture fx;

        public PlayTests(GameFixture fx)
        {
            this.fx = fx;
        }

        /// <summary>
        /// Read again from the game on every access rather than kept.
        /// </summary>
        List<EnemyFish> Fish { get { return fx.Field<List<EnemyFish>>("myEnemyFishList"); } }

        List<Shark> Sharks { get { return fx.Field<List<Shark>>("mySharkList"); } }

        /// <summary>
        /// Starts a New Campaign with the sea emptied, so that only the test's own fish meet the
        /// player.
        /// </summary>
        void Play()
        {
            fx.NewCampaign();
            Fish.Clear();
            Sharks.Clear();
            // Direction 1 faces right, matching the fish made by FishWithMouthAt and the
            // PlayerMouth offset.
            fx.Player.direction = 1;
            // The player can then be killed, which several tests need.
            fx.Player.isInvulnerable = false;
        }

        /// <summary>
        /// A fish of the game's own making, facing right, with its mouth at the given point.
        /// </summary>
        EnemyFish FishWithMouthAt(int type, Vector2 mouth)
        {
            fx.Game.createFish(1, type);
            // The fish just created is taken to be the last one in the list.
            EnemyFish fish = Fish[Fish.Count - 1];
            fish.direction = 1;
            fish.speed = Vector2.Zero;
            // The mouth sits 190 times scale ahead of a right-facing fish: for scale 0.5 and a
            // mouth at (300, 100), the fish is put at (205, 100).
            fish.position = mouth - new Vector2(fish.scale * 190, 0);
            return fish;
        }

        /// <summary>
        /// Valid only while the player faces right; tests that turn the player left compute the
        /// mouth themselves.
        /// </summary>
        Vector2 PlayerMouth { get { return fx.Player.position + new Vector2(fx.Player.scale * 190, 0); } }

        [Fact]
        public void NewCampaignPlaysATimedLevelAgainstTheClock()
        {
            Play();

            Assert.Equal("Gameplay", fx.Player.GameState);
            Assert.Equal("Timed", fx.Player.GameType);
            Assert.Equal(0, fx.Player.progress);
            Assert.Equal(240, fx.Player.timerNormalSeconds);
            fx.Frames(60);
            Assert.Equal(239, fx.Player.timerNormalSeconds);
        }

        [Fact]
        public void OnlyFishSmallerByTheMarginAreEatenAndTheyGrowThePlayer()
        {
            Play();
            // One short of target1; the one small fish below adds 2, which carries progress to
            // target1 + 1.
            fx.Player.progress = fx.SaveData.target1 - 1;
            EnemyFish equal = FishWithMouthAt(2, fx.Player.position);
            // A type-2 fish on the mouth is neither eaten nor deadly here, and it is cleared
            // before the next case.
            equal.position = PlayerMouth;
            fx.Frames(1);
            Assert.False(equal.isEaten);
            Assert.True(fx.Player.isAlive);
            Fish.Clear();

            EnemyFish smaller = FishWithMouthAt(1, fx.Player.position);
            smaller.position = PlayerMouth;
            fx.Frames(1);

            Assert.True(smaller.isEaten);
            Assert.Equal(fx.SaveData.target1 + 1, fx.Player.progress);
            // Twenty frames let the growth play out: evolution level becomes 2 and scale ends near
            // 0.25.
            fx.Frames(20);
            Assert.Equal(2, fx.Player.evolutionLevel);
            Assert.InRange(fx.Player.scale, 0.249f, 0.26f);
        }

        [Fact]
        public void PreyEatenFacingLeftIsDrawnIntoTheMouth()
        {
            Play();
            fx.Player.direction = 2;
            fx.Player.scale = 0.65f;
            fx.Player.speed = Vector2.Zero;
            fx.Player.isInvulnerable = true;
            fx.Player.invulnerabilityTimer = 0;
            // Direction 2 faces left, so the mouth is 190 times scale behind position: at scale
            // 0.65 that is 123.5 to the left.
            Vector2 mouth = fx.Player.position - new Vector2(fx.Player.scale * 190, 0);
            EnemyFish fish = FishWithMouthAt(2, mouth);
            fish.position = mouth;
            // A stopped shark at the same mouth point must be eaten in the same frames.
            Shark shark = new Shark();
            shark.direction = 1;
            shark.speed = 0;
            shark.position = mouth;
            Sharks.Add(shark);

            fx.Frames(8);

            Assert.True(fish.isEaten);
            Assert.True(shark.isEaten);
            // Eaten prey is drawn toward a point 150 times scale in front of the player, 97.5 to
            // the left at scale 0.65. The fish must end within 5 of that point and the shark
            // within 12 to the left of it.
            float target = fx.Player.position.X - fx.Player.scale * 150;
            Assert.InRange(fish.position.X, target - 5, target + 5);
            Assert.InRange(shark.position.X, target - 12, target);
        }

        [Fact]
        public void SmallFishLockedOnFleesAwayFromThePlayer()
        {
            Play();
            EnemyFish fish = FishWithMouthAt(1, fx.Player.position - new Vector2(200, 0));
            // Starting reactTimer at reactThreshold lets the fish react within the one frame
            // stepped below.
            fish.reactTimer = fish.reactThreshold;

            fx.Frames(1);

            // The fish heads left, away from the player on its right, and its direction becomes 3.
            Assert.True(fish.targetLocation.X < fish.position.X);
            Assert.Equal(3, fish.direction);
        }

        [Fact]
        public void LargerFishAndSharksKillAndSpaceRespawnsWithALifeLess()
        {
            Play();
            // A type-5 fish with its mouth on the player's position kills the player in one frame.
            FishWithMouthAt(5, fx.Player.position);
            fx.Frames(1);
            Assert.False(fx.Player.isAlive);

            // Space after death respawns the player invulnerable and takes a life, leaving 1 of
            // the 2 that a new campaign gives.
            fx.Press(0, Keys.Space);
            Assert.True(fx.Player.isAlive);
            Assert.True(fx.Player.isInvulnerable);
            Assert.Equal(1, fx.SaveData.lives);

            Shark shark = new Shark();
            // A stopped shark facing left, 220 times its scale to the right of the player, does
            // nothing while the player is invulnerable; once that is cleared, the same placement
            // kills.
            shark.direction = 2;
            shark.speed = 0;
            shark.position = fx.Player.position + new Vector2(shark.scale * 220, 0);
            Sharks.Add(shark);
            fx.Frames(1);
            Assert.True(fx.Player.isAlive);

            fx.Player.isInvulnerable = false;
            shark.position = fx.Player.position + new Vector2(shark.scale * 220, 0);
            fx.Frames(1);
            Assert.False(fx.Player.isAlive);
        }

        [Fact]
        public void EatenSharkGrowsThePlayerByItsPoints()
        {
            Play();
            fx.Player.scale = 0.65f;
            fx.Player.isInvulnerable = true;
            fx.Player.invulnerabilityTimer = 0;
            fx.Game.createShark(11);
            while (Sharks.Count == 0) fx.Game.createShark(11);
            Shark shark = Sharks[0];
            shark.position = PlayerMouth;

            fx.Frames(1);
            Assert.True(shark.isEaten);
            // After 170 more frames the eaten shark is gone from the list and the player has
            // grown, but by under 0.01 from 0.65.
            fx.Frames(170);

            Assert.Empty(Sharks);
            Assert.InRange(fx.Player.scale, 0.65f, 0.66f);
        }

        [Fact]
        public void LastDeathEndsTheLevelWhichRetriesOrLeavesForTheMenu()
        {
            Play();
            // With no lives left, a death ends the level within one frame, and winCondition 2
            // marks the loss.
            fx.SaveData.lives = 0;
            fx.Player.isAlive = false;
            fx.Frames(1);
            Assert.Equal("Debriefing", fx.Player.GameState);
            Assert.Equal(2, fx.Player.winCondition);

            // Space retries level 1 with lives back at 2 and the player alive.
            fx.Press(0, Keys.Space);
            Assert.Equal("Gameplay", fx.Player.GameState);
            Assert.Equal(1, fx.SaveData.level);
            Assert.Equal(2, fx.SaveData.lives);
            Assert.True(fx.Player.isAlive);

            fx.SaveData.lives = 0;
            fx.Player.isAlive = false;
            fx.Frames(1);
            // Escape from the debriefing leads to the main menu with item 2 selected.
            fx.Press(0, Keys.Escape);
            Assert.Equal("Menu", fx.Player.GameState);
            Assert.Equal(1, fx.Player.menu);
            Assert.Equal(2, fx.Player.menuItem);
        }

        [Fact]
        public void TimeRunningOutLosesALevelButWinsTheSharkLevels()
        {
            Play();
            // Set so that a single frame runs the clock out.
            fx.Player.timerNormalSeconds = 1;
            fx.Player.timerNormalSplits = 59;
            fx.Frames(1);
            Assert.Equal("Debriefing", fx.Player.GameState);
            Assert.Equal(2, fx.Player.winCondition);

            Play();
            // On level 9 the same timeout gives winCondition 1 instead of 2.
            fx.SaveData.level = 9;
            fx.Player.timerNormalSeconds = 1;
            fx.Player.timerNormalSplits = 59;
            fx.Frames(1);
            Assert.Equal("Debriefing", fx.Player.GameState);
            Assert.Equal(1, fx.Player.winCondition);
        }

        [Fact]
        public void PickupsGiveSpeedALifeOrTime()
        {
            Play();
            fx.Player.isInvulnerable = true;
            List<Pickup> pickups = fx.Field<List<Pickup>>("myPickupList");
            int lives = fx.SaveData.lives;
            int seconds = fx.Player.timerNormalSeconds;
            // All three pickup types are laid on the player and collected in one frame; together
            // they raise maxSpeed to 10, add one life and add 10 seconds.
            foreach (int type in new[] { 1, 2, 3 })
            {
                Pickup pickup = new Pickup();
                pickup.type = type;
                pickup.position = fx.Player.position;
                pickups.Add(pickup);
            }

            fx.Frames(1);

            Assert.Equal(10, fx.Player.maxSpeed);
            Assert.Equal(lives + 1, fx.SaveData.lives);
            Assert.Equal(seconds + 10, fx.Player.timerNormalSeconds);
            // Pushing maxSpeedTimer to its threshold ends the boost on the next frame, and
            // maxSpeed falls back to 5.
            fx.Player.maxSpeedTimer = fx.Player.maxSpeedThreshold;
            fx.Frames(1);
            Assert.Equal(5, fx.Player.maxSpeed);
        }

        [Fact]
        public void EscapePausesAndSpaceResumes()
        {
            Play();
            fx.Player.isInvulnerable = true;
            fx.Press(0, Keys.Escape);
            Assert.True(fx.Player.gamePaused);
            // While paused, the split counter must stay fixed over ten frames; after Space it must
            // move again.
            int splits = fx.Player.timerNormalSplits;
            fx.Frames(10);
            Assert.Equal(splits, fx.Player.timerNormalSplits);

            fx.Press(0, Keys.Space);

            Assert.False(fx.Player.gamePaused);
            Assert.Equal("Gameplay", fx.Player.GameState);
            Assert.NotEqual(splits, fx.Player.timerNormalSplits);
        }

        [Fact]
        public void ChillaxedPlaysLevelsToAFullProgressBar()
        {
            fx.MainMenu();
            // Three Downs select item 4, which opens menu 12 and then menu 15; Space there starts
            // a Normal game.
            fx.Press(0, Keys.Down);
            fx.Press(0, Keys.Down);
            fx.Press(0, Keys.Down);
            fx.Press(22, Keys.Space);
            Assert.Equal(12, fx.Player.menu);
            fx.Press(22, Keys.Space);
            Assert.Equal(15, fx.Player.menu);
            fx.Press(0, Keys.Space);

            Assert.Equal("Gameplay", fx.Player.GameState);
            Assert.Equal("Normal", fx.Player.GameType);
            // A message of type 1 must be on screen when the Normal game starts.
            Assert.Contains(fx.Field<List<Message>>("myMessageList"), message => message.type == 1);
            // Progress past 100 is clamped to 100 on the next frame, and the level is won.
            fx.Player.progress = 150;
            fx.Frames(1);
            Assert.Equal(100, fx.Player.progress);
            Assert.Equal("Debriefing", fx.Player.GameState);
            Assert.Equal(1, fx.Player.winCondition);
        }

        [Fact]
        public void SurvivalCountsUpSpeedsUpAndEndsAtTheLastDeath()
        {
            fx.MainMenu();
            // Trial mode is turned off first; two Downs select item 3, which opens menu 11, and
            // the game starts with 20 fish.
            Guide.SimulateTrialMode = false;
            fx.Press(0, Keys.Down);
            fx.Press(0, Keys.Down);
            fx.Press(22, Keys.Space);
            Assert.Equal(11, fx.Player.menu);
            fx.Press(22, Keys.Space);
            fx.Press(0, Keys.Space);
            Assert.Equal("Gameplay", fx.Player.GameState);
            Assert.Equal("Survival", fx.Player.GameType);
            Assert.Equal(20, Fish.Count);

            for (int i = 0; i < 6; i++)
            {
                // Invulnerability is set again before each 100-frame block, so no fish can end the
                // 600-frame run midway.
                fx.Player.isInvulnerable = true;
                fx.Player.invulnerabilityTimer = 0;
                fx.Frames(100);
            }

            // After those 600 frames, the survival timer must have counted up to between 10 and
            // 20, and fishSpawnSpeed must be 399.
            Assert.InRange(fx.Player.timerSurvivalSeconds, 10, 20);
            Assert.Equal(399, fx.Player.fishSpawnSpeed);
            fx.SaveData.lives = 0;
            fx.Player.isAlive = false;
            fx.Frames(1);
            Assert.Equal("Debriefing", fx.Player.GameState);
            Assert.Equal(2, fx.Player.winCondition);
            fx.Press(0, Keys.Escape);
            Assert.Equal("Menu", fx.Player.GameState);
        }

        [Fact]
        public void TrialEndsAfterLevelTwoWithTheTrialScreen()
        {
            // Winning level 1 and then level 2 leads to the trial screen instead of level 3.
            Play();
            fx.Player.progress = 100;
            fx.Frames(1);
            fx.Press(0, Keys.Space);
            Assert.Equal(2, fx.SaveData.level);
            fx.Player.progress = 100;
            fx.Frames(1);

            fx.Press(0, Keys.Space);
            Assert.Equal("TrialScreen", fx.Player.GameState);

            // Space on the trial screen goes to the main menu with item 8 selected.
            fx.Press(0, Keys.Space);
            Assert.Equal("Menu", fx.Player.GameState);
            Assert.Equal(8, fx.Player.menuItem);
        }

        [Fact]
        public void WinningTheLastLevelShowsTheWinScreenWhichSpaceLeaves()
        {
            Play();
            // With trial mode off, winning level numberOfLevels ends the campaign on the win
            // screen.
            Guide.SimulateTrialMode = false;
            fx.SaveData.level = fx.Player.numberOfLevels;
            fx.Player.progress = 100;
            fx.Frames(1);
            fx.Press(0, Keys.Space);
            Assert.Equal("WinGame", fx.Player.GameState);

            fx.Press(0, Keys.Space);

            Assert.Equal("Menu", fx.Player.GameState);
            Assert.Equal(1, fx.Player.menu);
        }
    }
}
