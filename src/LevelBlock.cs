/*
 * A navy rectangle fades in and then out over a fixed count of Update calls, then removes itself
 * from the auto-draw set; reset restores that count.
 */
using Microsoft.Xna.Framework;
using XNACS1Lib;
using Microsoft.Xna.Framework.Graphics;

namespace NaturalSelection{
    public class LevelBlock : XNACS1Rectangle{
        private const float LIFE = 200f;
        private float life;
        private Color lvlColor;

        public LevelBlock(Vector2 center, float width, float height){
            Height = height;
            Width = width;
            Center = center;
            life = LIFE;
            lvlColor = new Color();
            lvlColor = Color.Navy;
            lvlColor.A = 255;
        }

        //fades the level block in and then out over its life and removes it when its life ends
        public void Update(){
            life--;
            if(life == 0){
                RemoveFromAutoDrawSet();
            }else{
                // Alpha is the smaller of elapsed and remaining frames, so at life 199 alpha is 1,
                // it rises to 100 at the midpoint, and then it falls back toward zero.
                if(life < LIFE - life){
                    lvlColor.A = (byte)life;
                }else{
                    lvlColor.A = (byte)(LIFE - life);
                }
                CenterColor = lvlColor;
                OutsideColor = lvlColor;
            }
        }

        public void reset(){
            life = LIFE;
        }
    }
}
