/*
 * Keeps a nest that loses a baby each time its countdown runs out and wins time back when the
 * turtle's head reaches it carrying fish. Update does the work once per frame: it feeds the nest,
 * ticks the timer, counts lost babies, freezes the score at game over and picks the nest texture.
 * reset returns every field to its starting values.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using XNACS1Lib;

namespace NaturalSelection {
    public class Nest : XNACS1Circle {
        private const int MAX_LIFE = 5;
        /// <summary>
        /// The timer starts at MAX_TIME and loses INIT_COUNTDOWN_VALUE on each Update, so a full
        /// timer lasts 300000 / 150 = 2000 updates.
        /// </summary>
        private const float MAX_TIME = 300000;
        private const float SIZE_NEST = 10;
        private const float INIT_COUNTDOWN_VALUE = 150;

        private int score;
        public int totalScore;
        public float countDownTimer;
        public int lifeLeft;
        public bool GameOver;

        private float countDown;


        public Nest(Vector2 initPosition) {
            Center = initPosition;
            Radius = SIZE_NEST;

            countDownTimer = MAX_TIME;
            lifeLeft = MAX_LIFE;
            countDown = INIT_COUNTDOWN_VALUE;
            score = 0;

            Texture = "Nest5";

            Label = "Babies: " + lifeLeft;
        }

        public float getMaxTime() {
            return MAX_TIME;
        }
        public float getCurrentTime() {
            return countDownTimer;
        }
        public int getLifeLeft() {
            return lifeLeft;
        }
        public int getScore() {
            return score;
        }


        public void Update(Turtle hero) {
            if (Collided(hero.head)) {
                if (hero.hasFish())
                {
                    // Each fish carried adds 15000 time and 100 score through feed, and all fish
                    // are released afterwards.
                    for (int i = 0; i < hero.numFish(); i++)
                    {
                        feed(15000f);
                    }
                    hero.releaseFish();
                }
            }
            countDownTimer -= countDown;
            // Once no babies remain, the timer is refilled every frame, so the check below never
            // drops lifeLeft under 0. The score is pinned to the value frozen on the first
            // game-over frame.
            if (lifeLeft <= 0) {
                if (!GameOver) {
                    totalScore = score;
                }
                score = totalScore;
                GameOver = true;
                countDownTimer = MAX_TIME;
            }
            if (countDownTimer <= 0) {
                lifeLeft--;
                countDownTimer = MAX_TIME;
            }
            Label = "Babies: " + lifeLeft;
            if (lifeLeft == 4)
            {
                Texture = "Nest4";
            }
            if (lifeLeft == 3)
            {
                Texture = "Nest3";
            }
            if (lifeLeft == 2)
            {
                Texture = "Nest2";
            }
            if (lifeLeft == 1)
            {
                Texture = "Nest1";
            }
            if (lifeLeft == 0)
            {
                Texture = "Nest0";
            }
        }

        private void feed(float addedTime) {
            XNACS1Base.PlayACue("Puke");
            countDownTimer += addedTime;
            // Example: 290000 plus 15000 would be 305000, which is capped to 300000.
            if (countDownTimer > MAX_TIME) {
                countDownTimer = MAX_TIME;
            }
            score += 100;
        }

        public void reduceTime(float deduction) {
            // The timer is clamped at 0, so the next Update pushes it below 0 and costs a baby.
            if (deduction < countDownTimer) {
                countDownTimer -= deduction;
            } else {
                countDownTimer = 0;
            }
        }

        public void increaseScore(int points) {
            score += 100 * points;
        }

        public void nextLevel()
        {
            countDownTimer = MAX_TIME;
        }

        public void reset()
        {
            countDownTimer = MAX_TIME;
            lifeLeft = MAX_LIFE;
            countDown = INIT_COUNTDOWN_VALUE;
            Texture = "Nest5";
            totalScore = 0;
            score = 0;
            GameOver = false;
        }
    }
}
