/*
 * Loads a texture atlas from content, gives each atlas page index a generated 256x256 texture of
 * one colour, rebases every item onto its page and logs its coordinates, then draws all items in a
 * row along the top edge. LoadContent has to run before Draw, which relies on the items having
 * been rebased there.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace TextureAtlas
{
    public class AtlasGame : Game
    {
        SpriteBatch spriteBatch;
        TextureAtlas atlas;

        public AtlasGame()
        {
            new GraphicsDeviceManager(this);
            Content.RootDirectory = "Content";
        }

        protected override void LoadContent()
        {
            spriteBatch = new SpriteBatch(GraphicsDevice);
            atlas = Content.Load<TextureAtlas>("atlas");
            // The atlas names no page art: each page is a 256x256 placeholder of one colour.
            Color[] colours = { Color.Red, Color.Lime, Color.Blue };
            // One texture per page index, so items on the same page share it.
            var pages = new Dictionary<int, Texture2D>();
            foreach (var pair in atlas.Items)
            {
                TextureAtlas.Item item = pair.Value;
                int idx = item.atlasPageIdx;
                if (!pages.ContainsKey(idx))
                {
                    var data = new Color[256 * 256];
                    // The index picks the colour modulo three: page 0 red, 1 lime, 2 blue, 3 red
                    // again.
                    Array.Fill(data, colours[idx % colours.Length]);
                    pages[idx] = new Texture2D(GraphicsDevice, 256, 256);
                    pages[idx].SetData(data);
                }
                // After rebasing, the item's UV offsets measure in this page's pixels: offsets
                // (0.25, 0.5, 0.5, 0.25) on a 256x256 page give rectangle (64, 128, 128, 64).
                item.Rebase(pages[idx]);
                Console.WriteLine($"{pair.Key} page {idx} U0 {item.GetU0()} V0 {item.GetV0()} U1 {item.GetU1()} V1 {item.GetV1()} {item.SourceRectangle} {item.Width} x {item.Height}");
            }
        }

        protected override void Draw(GameTime gameTime)
        {
            GraphicsDevice.Clear(Color.Black);
            spriteBatch.Begin();
            int x = 0;
            foreach (TextureAtlas.Item item in atlas.Items.Values)
            {
                spriteBatch.Draw(item.AtlasTexture, new Vector2(x, 0), item.SourceRectangle, Color.White);
                // Each item sits eight pixels right of the previous one's rectangle, so a 128-wide
                // item puts the next at x 136.
                x += item.SourceRectangle.Width + 8;
            }
            spriteBatch.End();
        }

        static void Main()
        {
            using (var game = new AtlasGame())
            {
                game.Run();
            }
        }
    }
}
