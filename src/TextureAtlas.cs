/*
 * Maps string keys to atlas entries whose UVOffsets hold a normalized origin (X,Y) and extent
 * (Z,W); each entry scales these by its page texture's size to give pixel width, height and source
 * rectangle. The texture can be set after construction through Rebase, and until one is set those
 * sizes fall back to 2.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using System.Collections.Generic;


namespace TextureAtlas
{
    public class TextureAtlas
    {
        public class Item
        {
            public int atlasPageIdx;
            public Texture2D AtlasTexture;
            public Vector4 UVOffsets;

            public float GetU0() { return UVOffsets.X; }
            public float GetV0() { return UVOffsets.Y; }
            /// <summary>
            /// U1 and V1 add the extent to the origin, so they give the far edge rather than a
            /// size.
            /// </summary>
            public float GetU1() { return UVOffsets.X + UVOffsets.Z; }
            public float GetV1() { return UVOffsets.Y + UVOffsets.W; }

            public Item(int _atlasPageIdx, Texture2D _tex, Vector4 _UVOffsets)
            {
                atlasPageIdx = _atlasPageIdx;
                AtlasTexture = _tex;
                UVOffsets = _UVOffsets;
            }

            public float Width { get { return AtlasTexture != null ? AtlasTexture.Width * UVOffsets.Z : 2f; } }
            public float Height { get { return AtlasTexture != null ? AtlasTexture.Height * UVOffsets.W : 2f; } }

            public Rectangle SourceRectangle
            {
                get
                {
                    // Component-wise product, then truncation: a 512x256 texture with UVOffsets
                    // (0.5, 0.25, 0.25, 0.5) gives Rectangle (256, 64, 128, 128).
                    Vector4 srcRectLargeVec = AtlasTexture == null ? new Vector4(0, 0, 2, 2) : new Vector4(AtlasTexture.Width, AtlasTexture.Height, AtlasTexture.Width, AtlasTexture.Height) * UVOffsets;
                    return new Rectangle((int)srcRectLargeVec.X, (int)srcRectLargeVec.Y, (int)srcRectLargeVec.Z, (int)srcRectLargeVec.W);
                }
            }

            public void Rebase(Texture2D atlasTex)
            {
                this.AtlasTexture = atlasTex;
            }
        }

        public Dictionary<string, Item> Items;
    }
}
