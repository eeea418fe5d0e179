/*
 * Makes each visible character of a TextMesh Pro text swing like a pendulum about the top middle
 * of its glyph. Each character slot gets its own random swing range and speed. A coroutine
 * rebuilds the mesh on every pass, rotates each glyph's four vertices and pushes the edited
 * vertices back to the meshes. It does this every DangleRefresh seconds, for 10000 passes.
 */
using TMPro; // Add TextMesh Pro namespace to access the various functions.

using UnityEngine;
using System.Collections;

public class DangleText : MonoBehaviour
{
    [Header("Dangle")]
    [Range(0.01f,0.1f)]
    public float DangleRefresh = 0.05f;

    public Vector2 DanglingRange = new Vector2(10f, 25f);
    public Vector2 DanglingSpeed = new Vector2(1f, 3f);

    // Animation components
    private TMP_Text m_TextComponent;

    /// <summary>
    /// Per-character state. angleRange and speed are fixed at start, and angle is rewritten on each
    /// pass.
    /// </summary>
    private struct VertexAnim
    {
        public float angleRange;
        public float angle;
        public float speed;
    }

    public void OnEnable()
    {
        m_TextComponent = GetComponent<TMP_Text>();

        StartCoroutine(AnimateDangling());
    }


    IEnumerator AnimateDangling()
    {
        // Two frames pass before any text info is read.
        yield return null;
        yield return null;

        // Create the mesh, get vertices and move them to their respective position so we see the effect.
        int loopCount = 0;
        // One slot per character index; only the first 1024 get random values.
        VertexAnim[] characterAnims = new VertexAnim[1024];

        for (int i = 0; i < 1024; i++)
        {
            characterAnims[i].angleRange = Random.Range(DanglingRange.x, DanglingRange.y);
            characterAnims[i].speed = Random.Range(DanglingSpeed.x, DanglingSpeed.y);
        }

        // Stops the component's normal mesh rendering, so that UpdateGeometry below supplies what
        // is drawn.
        m_TextComponent.renderMode = TextRenderFlags.DontRender;
        // The loop ends after 10000 passes, about 500 s at the default 0.05 s refresh, and leaves
        // the last pose in place.
        while (loopCount < 10000)
        {
            // Regenerates the vertices from scratch, so each pass rotates the unrotated glyph and
            // rotations do not pile up.
            m_TextComponent.ForceMeshUpdate();
            TMP_TextInfo textInfo = m_TextComponent.textInfo;

            Vector3[] vertices;
            Matrix4x4 matrix;
            int characterCount = textInfo.characterCount;
            for (int i = 0; i < characterCount; i++)
            {
                VertexAnim vertAnim = characterAnims[i];

                TMP_CharacterInfo c = textInfo.characterInfo[i];

                if (!c.isVisible)
                    continue;

                vertices = textInfo.meshInfo[0].vertices;
                int vertexIndex = textInfo.characterInfo[i].vertexIndex;

                // Compute the baseline mid point for each character
                Vector3 offset = new Vector2((vertices[vertexIndex + 0].x + vertices[vertexIndex + 2].x) / 2, c.topRight.y);

                // Apply offset to adjust our pivot point.
                vertices[vertexIndex + 0] += -offset;
                vertices[vertexIndex + 1] += -offset;
                vertices[vertexIndex + 2] += -offset;
                vertices[vertexIndex + 3] += -offset;

                // PingPong maps time to 0..1, and SmoothStep eases that between -angleRange and
                // +angleRange. For example, with loopCount 5 and speed 2.5: 5/25*2.5 = 0.5, which
                // gives angle 0, upright.
                vertAnim.angle = Mathf.SmoothStep(-vertAnim.angleRange, vertAnim.angleRange, Mathf.PingPong(loopCount / 25f * (vertAnim.speed), 1f));

                // Rotates by the angle stored on the previous pass; the value just computed is
                // stored at the end of this iteration. On the first pass that angle is the default
                // 0.
                matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.Euler(0, 0, characterAnims[i].angle), Vector3.one);

                vertices[vertexIndex + 0] = matrix.MultiplyPoint3x4(vertices[vertexIndex + 0]);
                vertices[vertexIndex + 1] = matrix.MultiplyPoint3x4(vertices[vertexIndex + 1]);
                vertices[vertexIndex + 2] = matrix.MultiplyPoint3x4(vertices[vertexIndex + 2]);
                vertices[vertexIndex + 3] = matrix.MultiplyPoint3x4(vertices[vertexIndex + 3]);

                // Moves the rotated vertices back, so the rotation happened about the pivot and
                // not the text origin.
                vertices[vertexIndex + 0] += offset;
                vertices[vertexIndex + 1] += offset;
                vertices[vertexIndex + 2] += offset;
                vertices[vertexIndex + 3] += offset;

                characterAnims[i] = vertAnim;
            }

            loopCount += 1;

            TMP_TextInfo tmpInfo = m_TextComponent.textInfo;
            // Copies the edited vertex arrays into every sub-mesh and redraws each one.
            for (int i = 0; i < tmpInfo.meshInfo.Length; i++)
            {
                tmpInfo.meshInfo[i].mesh.vertices = tmpInfo.meshInfo[i].vertices;

                // Update Geometry
                m_TextComponent.UpdateGeometry(tmpInfo.meshInfo[i].mesh, i);
            }

            yield return new WaitForSeconds(DangleRefresh);
        }
    }

}
