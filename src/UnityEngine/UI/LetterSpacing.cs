/*
 * Adds letter spacing to a UI Text by moving its glyph vertices sideways as a vertex effect.
 * Setting spacing marks the graphic's vertices dirty, which makes ModifyVertices run again.
 * ModifyVertices walks the text line by line. It pushes each character right by its position in
 * the line times the spacing, minus an offset set by the alignment, so centred and right-aligned
 * lines stay anchored.
 */
using UnityEngine;
using System.Collections.Generic;

namespace UnityEngine.UI {
    [AddComponentMenu("UI/Effects/Letter Spacing", 14)]
    public class LetterSpacing : BaseVertexEffect {

        [SerializeField]
        private float m_spacing;

        protected LetterSpacing() { }

        public float spacing {
            get { return m_spacing; }
            set {
                // An unchanged value returns early so that no needless mesh rebuild is requested.
                if (m_spacing == value)
                    return;
                m_spacing = value;
                if (graphic != null)
                    graphic.SetVerticesDirty();
            }
        }

        public override void ModifyVertices(List<UIVertex> verts) {
            if (!IsActive())
                return;

            Text text = GetComponent<Text>();
            if (text == null) {
                Debug.LogWarning("LetterSpacing: Missing Text component");
                return;
            }

            string[] lines = text.text.Split('\n');
            Vector3 pos;
            // Spacing is measured in hundredths of the font size: spacing 10 at fontSize 40 gives
            // 4 units between letters.
            float letterSpacing = spacing * text.fontSize / 100;
            float alignmentFactor = 0;
            int glyphIdx = 0;

            // The switch covers all nine TextAnchor values; the factor chooses how much of the
            // added line width is moved back to the left.
            switch (text.alignment) {
                case TextAnchor.LowerLeft:
                case TextAnchor.MiddleLeft:
                case TextAnchor.UpperLeft:
                    alignmentFactor = 0f;
                    break;
                case TextAnchor.LowerCenter:
                case TextAnchor.MiddleCenter:
                case TextAnchor.UpperCenter:
                    alignmentFactor = 0.5f;
                    break;
                case TextAnchor.LowerRight:
                case TextAnchor.MiddleRight:
                case TextAnchor.UpperRight:
                    alignmentFactor = 1f;
                    break;
            }

            for (int l = 0; l < lines.Length; l++) {
                string line = lines[l];
                // Example: a 5-character centred line with letterSpacing 4 gives an offset of
                // 4*4*0.5 = 8, so its characters shift by -8, -4, 0, 4 and 8 and stay centred. An
                // empty line gives -1 here, but its inner loop never runs.
                float lineOffset = (line.Length - 1) * letterSpacing * alignmentFactor;

                for (int i = 0; i < line.Length; i++) {
                    // Each character is assumed to own four consecutive vertices (one quad) in
                    // verts, in text order.
                    int idx1 = glyphIdx * 4 + 0;
                    int idx2 = glyphIdx * 4 + 1;
                    int idx3 = glyphIdx * 4 + 2;
                    int idx4 = glyphIdx * 4 + 3;

                    // Returning here leaves the vertices of every later character unshifted.
                    if (idx4 > verts.Count - 1) // Invalid character in text, break to prevent out-of-bounds
                        return;

                    UIVertex v1 = verts[idx1];
                    UIVertex v2 = verts[idx2];
                    UIVertex v3 = verts[idx3];
                    UIVertex v4 = verts[idx4];

                    pos = Vector3.right * (letterSpacing * i - lineOffset);
                    v1.position += pos;
                    v2.position += pos;
                    v3.position += pos;
                    v4.position += pos;

                    verts[idx1] = v1;
                    verts[idx2] = v2;
                    verts[idx3] = v3;
                    verts[idx4] = v4;

                    glyphIdx++;
                }

                glyphIdx++;  // glyphIdx ignoring to EOL character
            }
        }
    }
}
