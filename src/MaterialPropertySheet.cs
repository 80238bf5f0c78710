/*
 * A sheet pairs one material with one property block. The factory keys sheets by shader and builds
 * the material only on the first request. Later calls for that shader, in this frame or any later
 * one, get the same sheet back with its keywords and values still set.
 */
using System.Collections.Generic;

namespace UnityEngine.Rendering.PostProcessing
{
    /// <summary>
    /// A material and the values to draw it with.
    /// </summary>
    public sealed class MaterialPropertySheet
    {
        /// <summary>
        /// The block lives as long as the sheet does, so a value set in one frame stays until it is
        /// overwritten.
        /// </summary>
        public readonly MaterialPropertyBlock properties = new MaterialPropertyBlock();
        public readonly Material material;

        internal MaterialPropertySheet(Material material)
        {
            this.material = material;
        }

        public void EnableKeyword(string keyword)
        {
            material.EnableKeyword(keyword);
        }

        public void ClearKeywords()
        {
            // Sheets persist across frames, so keywords enabled earlier stay on until this
            // replaces them with an empty array.
            material.shaderKeywords = new string[0];
        }
    }

    /// <summary>
    /// Hands out one sheet per shader, kept across frames.
    /// </summary>
    public sealed class MaterialPropertySheetFactory
    {
        readonly Dictionary<Shader, MaterialPropertySheet> m_Sheets = new Dictionary<Shader, MaterialPropertySheet>();

        public MaterialPropertySheet Get(Shader shader)
        {
            MaterialPropertySheet sheet;
            // A miss creates the material and stores the sheet, so each shader gets exactly one
            // sheet per factory.
            if (!m_Sheets.TryGetValue(shader, out sheet))
            {
                sheet = new MaterialPropertySheet(new Material(shader));
                m_Sheets.Add(shader, sheet);
            }

            return sheet;
        }
    }
}
