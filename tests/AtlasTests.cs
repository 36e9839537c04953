/*
 * xUnit tests for the "atlas" content asset, covering the item keys and their order, page indices
 * and UV offsets, the 2x2 fallback before an item has a texture, and the conversion to pixels once
 * it is rebased onto a 10x6 page. The static constructor builds the graphics device and that page
 * once for every test.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Xunit;

namespace TextureAtlas
{
    public class AtlasTests
    {
        // One game and page for all tests: MonoGame's GL calls stay on the thread that made them.
        static readonly Game game = new Game();
        static readonly Texture2D page;

        static AtlasTests()
        {
            // ApplyChanges brings up the graphics device that the page texture below is created
            // on.
            new GraphicsDeviceManager(game).ApplyChanges();
            page = new Texture2D(game.GraphicsDevice, 10, 6);
        }

        // A fresh atlas each time, as Content.Load caches the one it read.
        static TextureAtlas Load()
        {
            return new ContentManager(game.Services, "Content").Load<TextureAtlas>("atlas");
        }

        [Fact]
        public void LoadsItemsWithPagesAndUVsButNoTexture()
        {
            var items = Load().Items;
            // This compares key order too, not just membership.
            Assert.Equal(new[] { "hero", "coin" }, items.Keys);
            Assert.Equal(0, items["hero"].atlasPageIdx);
            Assert.Equal(new Vector4(0.5f, 0, 0.25f, 0.25f), items["hero"].UVOffsets);
            Assert.Equal(1, items["coin"].atlasPageIdx);
            Assert.Equal(new Vector4(0.25f, 0.5f, 0.5f, 0.25f), items["coin"].UVOffsets);
            Assert.All(items.Values, item => Assert.Null(item.AtlasTexture));
        }

        [Fact]
        public void ItemNotRebasedFallsBackToTwoByTwo()
        {
            var hero = Load().Items["hero"];
            // Without a page the rectangle is 2x2 at the origin, whatever the UV offsets.
            Assert.Equal(new Rectangle(0, 0, 2, 2), hero.SourceRectangle);
            Assert.Equal(2f, hero.Width);
            Assert.Equal(2f, hero.Height);
        }

        [Fact]
        public void RebasedItemMeasuresInPixelsOfItsPage()
        {
            var coin = Load().Items["coin"];
            coin.Rebase(page);
            // 10x6 page: X 2.5 and height 1.5 truncate in the rectangle.
            Assert.Equal(new Rectangle(2, 3, 5, 1), coin.SourceRectangle);
            Assert.Equal(5f, coin.Width);
            Assert.Equal(1.5f, coin.Height);
            // U1 is U0 plus width, 0.25 + 0.5, and V1 is 0.5 + 0.25.
            Assert.Equal(0.75f, coin.GetU1());
            Assert.Equal(0.75f, coin.GetV1());
        }
    }
}
