/*
 * Reads a TextureAtlas from compiled content, building each Item with no texture, which is left
 * for Rebase.
 */
using Microsoft.Xna.Framework.Content;
using System.Collections.Generic;

namespace TextureAtlas
{
	public class TextureAtlasReader : ContentTypeReader<TextureAtlas>
	{
		protected override TextureAtlas Read(ContentReader input, TextureAtlas existingInstance)
		{
			TextureAtlas atlas = new TextureAtlas();
			atlas.Items = input.ReadObject<Dictionary<string, TextureAtlas.Item>>();
			return atlas;
		}
	}

	public class TextureAtlasItemReader : ContentTypeReader<TextureAtlas.Item>
	{
		protected override TextureAtlas.Item Read(ContentReader input, TextureAtlas.Item existingInstance)
		{
			// C# evaluates arguments left to right, so the Int32 page index is read from the
			// stream before the Vector4 offsets.
			return new TextureAtlas.Item(input.ReadInt32(), null, input.ReadVector4());
		}
	}
}
