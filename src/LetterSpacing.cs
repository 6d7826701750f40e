    /*
     * Shifts each character of a UI Text sideways to add letter spacing. ModifyMesh reads the mesh
     * as a stream of six vertices per character quad, then moves every vertex of character i on a
     * line right by i times the offset. The whole line is then pulled back according to the text's
     * horizontal alignment. The edited stream is written back into the mesh through a new
     * VertexHelper.
     */
    using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;


    /// <summary>
    /// Adjust the spacing between each character of the text.
    /// </summary>

    [AddComponentMenu("UI/Effects/Letter Spacing", 14)]
    public class LetterSpacing : BaseMeshEffect
    {
        [SerializeField]
        private float m_spacing = 0f;

        protected LetterSpacing()
        { }

        /// <summary>
        /// Changing the value marks the graphic's vertices dirty so the mesh is rebuilt. Setting
        /// the same value does nothing.
        /// </summary>
        public float spacing { get { return m_spacing; } set { if (m_spacing == value) return; m_spacing = value; if (graphic != null) graphic.SetVerticesDirty(); } }

        public override void ModifyMesh(Mesh mesh)
        {
            var verts = new List<UIVertex>();
            using (var vertex = new VertexHelper(mesh))
            {
                vertex.GetUIVertexStream(verts);
            }

            if (!IsActive())
                return;


            var text = GetComponent<Text>();
            if (text == null)
            {
                Debug.LogWarning("LetterSpacing: Missing Text component");
                return;
            }
            var tsize = text.fontSize;
            // The spacing is scaled by font size. For example, spacing 10 at size 30 gives an
            // offset of 3 units per character.
            var letterOffset = spacing * (float)tsize / 100.0f;

            string[] lines = text.text.Split('\n');

            Vector3 pos;
            float sum = 0.0f;

            int idx = 0;
            float fAlignment = 0.0f;
            // The alignment factor is 0 for left, 0.5 for center and 1 for right.
            switch (text.alignment)
            {
                case TextAnchor.LowerLeft:
                case TextAnchor.MiddleLeft:
                case TextAnchor.UpperLeft:
                    fAlignment = 0.0f;
                    break;
                case TextAnchor.LowerCenter:
                case TextAnchor.MiddleCenter:
                case TextAnchor.UpperCenter:
                    fAlignment = 0.5f;
                    break;
                case TextAnchor.LowerRight:
                case TextAnchor.MiddleRight:
                case TextAnchor.UpperRight:
                    fAlignment = 1.0f;
                    break;
            }


            foreach (string line in lines)
            {
                // The line's added width, (length − 1) times the offset, is shifted back by the
                // alignment factor. For a centered 5-character line with offset 3, fAdj is 6, so
                // characters move by −6, −3, 0, 3 and 6.
                float fAdj = (line.Length - 1) * letterOffset * fAlignment;
                for (int i = 0; i < line.Length; i++)
                {
                    int index1 = idx * 6 + 0;
                    int index2 = idx * 6 + 1;
                    int index3 = idx * 6 + 2;
                    int index4 = idx * 6 + 3;
                    int index5 = idx * 6 + 4;
                    int index6 = idx * 6 + 5;
                    // Stops the line when the stream has fewer quads than characters.
                    if (index4 > verts.Count - 1)
                        break;

                    var uiVertex1 = verts[index1];
                    var uiVertex2 = verts[index2];
                    var uiVertex3 = verts[index3];
                    var uiVertex4 = verts[index4];
                    var uiVertex5 = verts[index5];
                    var uiVertex6 = verts[index6];

                    pos = Vector3.right * (letterOffset * i - fAdj);

                    uiVertex1.position += pos;
                    uiVertex2.position += pos;
                    uiVertex3.position += pos;
                    uiVertex4.position += pos;
                    uiVertex5.position += pos;
                    uiVertex6.position += pos;

                    verts[index1] = uiVertex1;
                    verts[index2] = uiVertex2;
                    verts[index3] = uiVertex3;
                    verts[index4] = uiVertex4;
                    verts[index5] = uiVertex5;
                    verts[index6] = uiVertex6;

                    idx++;
                }
                // Moves past the quad of the newline character that ends each line, keeping idx in
                // step with the vertex stream.
                idx++; // Skip last character. 
            }
            using (var vh = new VertexHelper())
            {
                vh.AddUIVertexTriangleStream(verts);
                vh.FillMesh(mesh);
            }


        }

        /// <summary>
        /// This overload leaves the VertexHelper untouched; all the work happens in
        /// ModifyMesh(Mesh).
        /// </summary>
        public override void ModifyMesh(VertexHelper vh)
        {

        }
    }
