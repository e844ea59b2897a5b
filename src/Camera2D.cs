/*
 * A game component that rebuilds a 2D transform matrix on every update from its scale, rotation
 * and position, offset so that the origin sits at the viewport centre. Initialize resets position
 * to zero, rotation to zero, scale to one and speed to two, so values set on those properties
 * before it runs are overwritten.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace NaturalSelection
{
    /// <summary>
    /// Camera class that supports transforms.
    /// </summary>
    public class Camera2D : GameComponent
    {

        private Vector2 position;
        public Matrix Transform
        {
            get { return transform; }
            set { transform = value; }
        }
        private Matrix transform;
        public Vector2 Position
        {
            get { return position; }
            set { position = value; }
        }
        private float rotation;
        public float Rotation
        {
            get { return rotation; }
            set { rotation = value; }
        }
        private float scale;
        public float Scale
        {
            get { return scale; }
            set { scale = value; }

        }
        private float speed;
        public float Speed
        {
            get { return speed; }
            set { speed = value; }

        }
        private GraphicsDevice graphicsDevice;

        private bool manualcamera;
        public bool ManualCamera
        {
            get { return manualcamera; }
            set { manualcamera = value; }
        }

        /// <summary>
        /// Keeps the game's graphics device so that Update can read the current viewport size each
        /// time it builds the matrix.
        /// </summary>
        public Camera2D(Game game, bool manualcamera) : base(game)
        {
            this.graphicsDevice = game.GraphicsDevice;
            this.manualcamera = manualcamera;
        }

        public override void Initialize()
        {

            position = Vector2.Zero;
            rotation = 0;
            scale = 1.0f;
            speed = 2.0f;
            base.Initialize();
        }

        public override void Update(GameTime gameTime)
        {
            // Scale, then rotate about Z, then translate: with XNA's row-vector order a point is
            // scaled and turned around the camera origin before it is moved. Z scale is zero,
            // which flattens depth. On an 800x600 viewport with position (10,-20) the translation
            // is (410, 280). Width / 2 is integer division, so an odd width of 801 gives 400.
            transform =
                Matrix.CreateScale(new Vector3(scale, scale, 0)) *
                Matrix.CreateRotationZ(rotation) *
                Matrix.CreateTranslation(new Vector3(graphicsDevice.Viewport.Width / 2 + position.X, graphicsDevice.Viewport.Height / 2 + position.Y, 0));
            base.Update(gameTime);
        }
   }
}
