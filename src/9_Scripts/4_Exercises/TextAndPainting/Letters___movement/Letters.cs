/*
 * Shows a short celebration popup: half a second after the object is enabled, it picks a random
 * congratulation and sends the text along a random Bezier path while tweening its colour and size.
 * At the same time it drops balls or releases balloons as children of this object. A frame later
 * it starts one of three per-character vertex animations on the same TextMeshPro text, plays a
 * random victory clip, and destroys the object once the clip has finished. Celebration_coroutine
 * drives this whole order and sets m_TextComponent, which the vertex coroutines and mesh helpers
 * read. Disabling the object stops the sequence, and tapping it stops the sequence and also
 * destroys the object.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using UnityEngine.EventSystems;

/// <summary>
/// RequireComponent guarantees that the GetComponent&lt;AudioSource&gt; call in OnEnable finds a
/// source.
/// </summary>
[RequireComponent(typeof(AudioSource))]
public class Tc_TextAndBallons : MonoBehaviour , IPointerDownHandler
{

    public string[] congratsMsg = { "Bravo!", "Well done!", "Fantastic!", "Super!", "So good!", "Excellent!", "Amazing!", "Awesome!", "Marvellous", "Congratulations" };
    public Image backgroundPanel;

    public AudioClip[] VictoryClips;
    public GameObject Ball;
    public Sprite[] BallImages;
    public Sprite[] BalloonImages;
    public Sprite[] Hearts;
    AudioSource audioSource;

    public GameObject TextObject;
    TMP_Text theText;

    public SumBezierCurves[] BZCurves;



    /// <summary>
    /// Holds the running celebration instance so that OnDisable and OnPointerDown can stop exactly
    /// that coroutine; it is null until the first OnEnable.
    /// </summary>
    IEnumerator CelebrationCoroutine;



    /// <summary>
    /// Runs every time the object is enabled, so each enable caches the components again and starts
    /// a new celebration from the beginning.
    /// </summary>
    private void OnEnable()
    {
        audioSource = GetComponent<AudioSource>();
        theText = TextObject.GetComponent<TMP_Text>();
        CelebrationCoroutine = Celebration_coroutine();
       
        StartCoroutine(CelebrationCoroutine);
    }
    private void OnDisable()
    {
        if (CelebrationCoroutine != null)
        {
            StopCoroutine(CelebrationCoroutine);
        }
    }

    IEnumerator Celebration_coroutine()
    {
        yield return new WaitForSeconds(.5f);

        theText.text = congratsMsg[UnityEngine.Random.Range(0, congratsMsg.Length)];

        // BZCurves needs at least one entry; the int overload of Random.Range excludes its max, so
        // any index from 0 to Length-1 can come out.
        SumBezierCurves chosenCurve = BZCurves[UnityEngine.Random.Range(0, BZCurves.Length)];
        // The text follows the path for 4 seconds at constant speed, overlapping the 2-second
        // colour and scale tweens that start at the same moment.
        LeanTween.move(TextObject,chosenCurve.GetBezierCurvePath() , 4f).setEaseLinear();
        // The colour goes from red to blue through SetColorCallback, which pins alpha to 1.
        LeanTween.value(TextObject, SetColorCallback, Color.red, Color.blue, 2f).setEaseInOutSine().setLoopOnce();
        LeanTween.scale(TextObject, Vector3.one*1.4f, 2f).setEaseInOutSine().setLoopOnce();

        // Range(0, 2) yields only 0 or 1, so balls and balloons are equally likely.
        switch (UnityEngine.Random.Range(0, 2))
        {
            case 0:
                DropBalls();
                break;
            case 1:
                ReleaseBallons();
                break;

        }


        // Puts the text last among its siblings so it draws over them, including the balls just
        // spawned if they share its parent.
        TextObject.transform.SetAsLastSibling();


        // Waits one frame before the vertex animations begin reading the text's textInfo.
        yield return null;

        
        m_TextComponent = TextObject.GetComponent<TMP_Text>();
        // Range(0, 3) gives 0, 1 or 2, which map to Wave, Jitter and Dangling.
        MeshAnimationMode = (AnimationMode)UnityEngine.Random.Range(0, 3);
        PlayAnimation(MeshAnimationMode);

        yield return new WaitForSeconds(.4f);
        // VictoryClips needs at least one entry.
        audioSource.PlayOneShot(VictoryClips[UnityEngine.Random.Range(0, VictoryClips.Length)]);

        // Together with the earlier waits, the object lives at least 0.5 + 0.4 + 3.8 = 4.7 s, and
        // longer if the clip is still playing, which is polled every 0.2 s.
        yield return new WaitForSeconds(3.8f);
        while (audioSource.isPlaying)
        {
            yield return new WaitForSeconds(.2f);
        }
       
        // Destroying the object also ends the vertex coroutines started on it and removes the
        // spawned balls or balloons, since they are its children.
        Destroy(this.gameObject);
    }
    public AnimationCurve bowlingBallCurve;
    public AnimationCurve BasketBallCurve;
    /// <summary>
    /// Spawns 14 copies of Ball (i runs from 0 to 13) under this object, each with a random sprite
    /// from BallImages, native size and a scale from 0.6 to 1, then tweens each one down towards
    /// the bottom.
    /// </summary>
    public void DropBalls()
    {
        for (int i = 0; i <= 13; i++)
        {

            int getRandomPic = UnityEngine.Random.Range(0, BallImages.Length);

            GameObject CelebrationObject = Instantiate(Ball, this.gameObject.transform);
            CelebrationObject.GetComponent<Image>().sprite = BallImages[getRandomPic];
            
            CelebrationObject.GetComponent<Image>().SetNativeSize();

            // Horizontal offset from -820 to 819, added to the prefab's anchored position.
            int distance = UnityEngine.Random.Range(-820, 820);
            (CelebrationObject.transform as RectTransform).pivot = new Vector2(.5f, 1f);
            (CelebrationObject.transform as RectTransform).anchoredPosition += Vector2.right * distance;
            // The pivot is switched to bottom-centre straight after this, so the tween target
            // below places the ball's bottom edge.
            CelebrationObject.transform.localScale = Vector3.one * UnityEngine.Random.Range(.6f, 1f);
            (CelebrationObject.transform as RectTransform).pivot = new Vector2(.5f, 0f);
            

            // The sprite index chooses the fall: 0 uses the bowling curve over 1 s, 1 the
            // basketball curve over 1 s, 2 the bowling curve over 1.6 s, and any other index a
            // bounce ease over 1.8 to 2.2 s; every ball also drifts -250 to 249 sideways and
            // starts after up to 0.4 s.
            switch (getRandomPic)
            {
                case 0:
                    // Target y is 40 minus half the parent rect height; for example, a 1080-high
                    // parent gives a local y of -500.
                    LeanTween.moveLocal(CelebrationObject, new Vector2(distance+UnityEngine.Random.Range(-250,250), 40f - (this.gameObject.transform as RectTransform).rect.height / 2), 1.0f).setEase(bowlingBallCurve).setDelay(UnityEngine.Random.Range(0f, .4f));
                    break;
                case 1:
                    LeanTween.moveLocal(CelebrationObject, new Vector2(distance + UnityEngine.Random.Range(-250, 250), 40f - (this.gameObject.transform as RectTransform).rect.height / 2), 1.0f).setEase(BasketBallCurve).setDelay(UnityEngine.Random.Range(0f, .4f));
                    break;
                case 2:
                    LeanTween.moveLocal(CelebrationObject, new Vector2(distance + UnityEngine.Random.Range(-250, 250), 40f - (this.gameObject.transform as RectTransform).rect.height / 2), 1.6f).setEase(bowlingBallCurve).setDelay(UnityEngine.Random.Range(0f, .4f));
                    break;
                default:
                    LeanTween.moveLocal(CelebrationObject, new Vector2(distance + UnityEngine.Random.Range(-250, 250), 40f - (this.gameObject.transform as RectTransform).rect.height / 2), UnityEngine.Random.Range(1.8f, 2.2f)).setEaseOutBounce().setDelay(UnityEngine.Random.Range(0f, .4f));
                    break;

            }
        }
    }
    /// <summary>
    /// Spawns 14 balloons from BalloonImages, each with a random opaque tint, starting below the
    /// parent and rising to its top.
    /// </summary>
    public void ReleaseBallons()
    {
        for (int i = 0; i <= 13; i++)
        {

            int getRandomPic = UnityEngine.Random.Range(0, BalloonImages.Length);

            GameObject CelebrationObject = Instantiate(Ball, this.gameObject.transform);
            CelebrationObject.GetComponent<Image>().sprite = BalloonImages[getRandomPic];
            
            CelebrationObject.GetComponent<Image>().SetNativeSize();
            CelebrationObject.GetComponent<Image>().color = new Color(UnityEngine.Random.Range(0f,1f), UnityEngine.Random.Range(0f, 1f), UnityEngine.Random.Range(0f, 1f), 1f);

            // With the pivot at the bottom, the start y is -100 minus the parent height; for
            // example, a height of 1080 gives -1180.
            int distance = UnityEngine.Random.Range(-820, 820);
            (CelebrationObject.transform as RectTransform).pivot = new Vector2(.5f, 0f);
            (CelebrationObject.transform as RectTransform).anchoredPosition = new Vector2(distance, -100f - (this.gameObject.transform as RectTransform).rect.height);
            CelebrationObject.transform.localScale = Vector3.one * UnityEngine.Random.Range(.6f, 1f);
            (CelebrationObject.transform as RectTransform).pivot = new Vector2(.5f, 1f);

            // Rises to y = height / 2 (540 for a 1080-high parent) over 4 to 4.8 s with an expo
            // ease-out, drifting -450 to 449 sideways.
            LeanTween.moveLocal(CelebrationObject, new Vector2(distance + UnityEngine.Random.Range(-450, 450), (this.gameObject.transform as RectTransform).rect.height / 2), UnityEngine.Random.Range(4.0f, 4.8f)).setEaseOutExpo().setDelay(UnityEngine.Random.Range(0f, .4f));
        }
    }
    /// <summary>
    /// Receives each interpolated colour from the LeanTween value tween; alpha is forced to 1 so
    /// the text stays opaque throughout.
    /// </summary>
    void SetColorCallback(Color c)
    {
        c.a = 1f;
        theText.color = c;
    }

    /// <summary>
    /// Wave offsets have two peaks of 2, at a quarter and at three quarters, and are zero at 0, 0.5
    /// and 1; they are multiplied by CurveScale.
    /// </summary>
    public AnimationCurve VertexCurve = new AnimationCurve(new Keyframe(0, 0), new Keyframe(0.25f, 2), new Keyframe(0.5f, 0), new Keyframe(0.75f, 2), new Keyframe(1, 0));
    public float AngleMultiplier = 1f;
    public float SpeedMultiplier = 1f;
    public float CurveScale = 1f;
    public enum AnimationMode
    {
        Wave = 0,
        Jitter = 1,
        Dangling = 2,
    }

    
    public AnimationMode MeshAnimationMode;

    TMP_Text m_TextComponent;

    /// <summary>
    /// Starts the matching vertex coroutine; m_TextComponent must already be set, as the
    /// celebration coroutine does before calling this.
    /// </summary>
    public void PlayAnimation(AnimationMode _mode)
    {
        switch (_mode)
        {
            case AnimationMode.Wave:
                StartCoroutine(AnimateWave());
                break;

            case AnimationMode.Jitter:
                StartCoroutine(AnimateJitter());
                break;

            case AnimationMode.Dangling:
                StartCoroutine(AnimateDangling());
                break;
        }
    }
    /// <summary>
    /// Pushes each sub-mesh's vertex array to the component mesh, then calls ForceMeshUpdate, which
    /// regenerates textInfo from the text so the next wave frame starts from unshifted vertices
    /// instead of adding onto the last frame's offsets.
    /// </summary>
    void ResetGeometry()
    {
        TMP_TextInfo textInfo = m_TextComponent.textInfo;

        for (int i = 0; i < textInfo.meshInfo.Length; i++)
        {
            Vector3[] verts = textInfo.meshInfo[i].vertices;
            UpdateMesh(verts, 0); ;
        }
        m_TextComponent.UpdateVertexData(TMP_VertexDataUpdateFlags.Vertices);
        m_TextComponent.ForceMeshUpdate(false, false);

    }
    /// <summary>
    /// Writes the given vertices, together with the UVs and colours of sub-mesh _index, onto the
    /// component's main mesh.
    /// </summary>
    void UpdateMesh(Vector3[] _vertex, int _index)
    {
        Mesh mesh = m_TextComponent.mesh;
        mesh.vertices = _vertex;
        mesh.uv = m_TextComponent.textInfo.meshInfo[_index].uvs0;
        mesh.uv2 = m_TextComponent.textInfo.meshInfo[_index].uvs2;
        mesh.colors32 = m_TextComponent.textInfo.meshInfo[_index].colors32;

    }

    IEnumerator AnimateWave()
    {
        // PingPong wrapping lets Evaluate take the ever-growing phase below and still stay on the
        // curve.
        VertexCurve.preWrapMode = WrapMode.PingPong;
        VertexCurve.postWrapMode = WrapMode.PingPong;

        int loopCount = 0;

        // Runs until the coroutine is stopped or the object is destroyed.
        while (true)
        {
            m_TextComponent.renderMode = TextRenderFlags.Render;
            ResetGeometry();

            Vector3[] verts;
            TMP_TextInfo textInfo = m_TextComponent.textInfo;
            int characterCount = textInfo.characterCount;
            verts = textInfo.meshInfo[0].vertices;

            for (int i = 0; i < characterCount; i++)
            {
                if (textInfo.characterInfo[i].isVisible)
                {
                    // The phase is the character's position in the text plus loopCount / 50; for
                    // example, character 5 of 10 at loopCount 25 evaluates at 1.0, giving 0, and
                    // every 50 frames shift the wave by one full curve length.
                    float offsetY = VertexCurve.Evaluate((float)i / characterCount + loopCount / 50f) * CurveScale;

                    int vertexIndex = textInfo.characterInfo[i].vertexIndex;

                    // Each visible character is a quad of four consecutive vertices starting at
                    // vertexIndex, so all four move together.
                    verts[vertexIndex + 0].y += offsetY;
                    verts[vertexIndex + 1].y += offsetY;
                    verts[vertexIndex + 2].y += offsetY;
                    verts[vertexIndex + 3].y += offsetY;
                }
            }

            loopCount += 1;
            // Copies the edited vertices into each sub-mesh and hands it to UpdateGeometry so the
            // change is drawn.
            for (int i = 0; i < textInfo.meshInfo.Length; i++)
            {
                textInfo.meshInfo[i].mesh.vertices = textInfo.meshInfo[i].vertices;
                m_TextComponent.UpdateGeometry(textInfo.meshInfo[i].mesh, i);
            }
            yield return new WaitForSeconds(0.025f);
        }
    }

    IEnumerator AnimateJitter()
    {
        int loopCount = 0;

        // One entry per character index, drawn once with a range of 10 to 25 and a speed of 1 to
        // 3.
        VertexAnim[] vertexAnim = new VertexAnim[1024];
        for (int i = 0; i < 1024; i++)
        {
            vertexAnim[i].angleRange = UnityEngine.Random.Range(10f, 25f);
            vertexAnim[i].speed = UnityEngine.Random.Range(1f, 3.0f);
        }
        m_TextComponent.renderMode = TextRenderFlags.Render;
        // Stops after 10000 steps, which is 1000 s at a SpeedMultiplier of 1.
        while (loopCount < 10000)
        {
            Matrix4x4 matrix;
            // Fresh vertices are taken from the text on each step, so the random offsets don't
            // pile up.
            m_TextComponent.ForceMeshUpdate(false, false);

            Vector3[] verts = m_TextComponent.textInfo.meshInfo[0].vertices;

            int characterCount = m_TextComponent.textInfo.characterCount;

            for (int i = 0; i < characterCount; i++)
            {
                VertexAnim theAnimation = vertexAnim[i];

                TMP_CharacterInfo charInfo = m_TextComponent.textInfo.characterInfo[i];
                if (charInfo.isVisible)
                {
                    int vertexIndex = charInfo.vertexIndex;


                    // The pivot sits midway between vertices 0 and 2, opposite corners of the
                    // quad, on the baseline; moving to it, transforming, and moving back turns the
                    // letter around that point.
                    Vector3 originOffset = new Vector2((verts[vertexIndex].x + verts[vertexIndex + 2].x) /2f, charInfo.baseLine);

                    verts[vertexIndex] += -originOffset;
                    verts[vertexIndex + 1] += -originOffset;
                    verts[vertexIndex + 2] += -originOffset;
                    verts[vertexIndex + 3] += -originOffset;



                    theAnimation.angle = Mathf.SmoothStep(-theAnimation.angleRange, theAnimation.angleRange, Mathf.PingPong(loopCount / 25f * theAnimation.speed, 1f));

                    // Each step picks a new random shift of up to ±0.25 × CurveScale and a tilt of
                    // up to ±5° × AngleMultiplier, so the letters shake rather than swing.
                    matrix = Matrix4x4.TRS(new Vector3(UnityEngine.Random.Range(-.25f, .25f), UnityEngine.Random.Range(-.25f, .25f), 0) * CurveScale, Quaternion.Euler(0, 0, UnityEngine.Random.Range(-5f, 5f) * AngleMultiplier), Vector3.one);



                    verts[vertexIndex] = matrix.MultiplyPoint3x4(verts[vertexIndex]);
                    verts[vertexIndex + 1] = matrix.MultiplyPoint3x4(verts[vertexIndex + 1]);
                    verts[vertexIndex + 2] = matrix.MultiplyPoint3x4(verts[vertexIndex + 2]);
                    verts[vertexIndex + 3] = matrix.MultiplyPoint3x4(verts[vertexIndex + 3]);

                    verts[vertexIndex] += originOffset;
                    verts[vertexIndex + 1] += originOffset;
                    verts[vertexIndex + 2] += originOffset;
                    verts[vertexIndex + 3] += originOffset;

                    // VertexAnim is a struct, so the local copy has to be written back for its
                    // angle to persist.
                    vertexAnim[i] = theAnimation;
                }
            }
            TMP_TextInfo textInfo = m_TextComponent.textInfo;

            for (int i = 0; i < textInfo.meshInfo.Length; i++)
            {
                textInfo.meshInfo[i].mesh.vertices = textInfo.meshInfo[i].vertices;
                m_TextComponent.UpdateGeometry(textInfo.meshInfo[i].mesh, i);
            }

            loopCount += 1;

            yield return new WaitForSeconds(0.1f * SpeedMultiplier);
        }
    }

    IEnumerator AnimateDangling()
    {
        int loopCount = 0;

        // Each character gets its own swing range and speed, drawn with the x of DanglingRange and
        // DanglingSpeed as the minimum and the y as the maximum.
        VertexAnim[] vertexAnim = new VertexAnim[1024];
        for (int i = 0; i < 1024; i++)
        {
            vertexAnim[i].angleRange = UnityEngine.Random.Range(DanglingRange.x, DanglingRange.y);
            vertexAnim[i].speed = UnityEngine.Random.Range(DanglingSpeed.x, DanglingSpeed.y);
        }
        m_TextComponent.renderMode = TextRenderFlags.Render;
        // Stops after 10000 steps, which is 500 s at the default DangleRefresh of 0.05.
        while (loopCount < 10000)
        {
            Matrix4x4 matrix;
            m_TextComponent.ForceMeshUpdate(false, false);

            Vector3[] verts = m_TextComponent.textInfo.meshInfo[0].vertices;

            int characterCount = m_TextComponent.textInfo.characterCount;

            for (int i = 0; i < characterCount; i++)
            {
                VertexAnim theAnimation = vertexAnim[i];

                TMP_CharacterInfo charInfo = m_TextComponent.textInfo.characterInfo[i];
                if (charInfo.isVisible)
                {
                    int vertexIndex = charInfo.vertexIndex;


                    // The pivot is at the top of the character, so the letter swings as if hanging
                    // from it.
                    Vector3 originOffset = new Vector2((verts[vertexIndex].x + verts[vertexIndex + 2].x) / 2f, charInfo.topRight.y);

                    verts[vertexIndex] += -originOffset;
                    verts[vertexIndex + 1] += -originOffset;
                    verts[vertexIndex + 2] += -originOffset;
                    verts[vertexIndex + 3] += -originOffset;


                    // For example, with speed 2 at loopCount 5 the PingPong input is 0.4,
                    // SmoothStep maps it to 0.352 of the span, and a range of 20 gives an angle of
                    // about -5.9°.
                    theAnimation.angle = Mathf.SmoothStep(-theAnimation.angleRange, theAnimation.angleRange, Mathf.PingPong(loopCount / 25f * theAnimation.speed, 1f));

                    matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.Euler(0, 0, vertexAnim[i].angle), Vector3.one);


                    verts[vertexIndex] = matrix.MultiplyPoint3x4(verts[vertexIndex]);
                    verts[vertexIndex + 1] = matrix.MultiplyPoint3x4(verts[vertexIndex + 1]);
                    verts[vertexIndex + 2] = matrix.MultiplyPoint3x4(verts[vertexIndex + 2]);
                    verts[vertexIndex + 3] = matrix.MultiplyPoint3x4(verts[vertexIndex + 3]);

                    verts[vertexIndex] += originOffset;
                    verts[vertexIndex + 1] += originOffset;
                    verts[vertexIndex + 2] += originOffset;
                    verts[vertexIndex + 3] += originOffset;


                    vertexAnim[i] = theAnimation;
                }
            }

            loopCount += 1;

            TMP_TextInfo textInfo = m_TextComponent.textInfo;

            for (int i = 0; i < textInfo.meshInfo.Length; i++)
            {
                textInfo.meshInfo[i].mesh.vertices = textInfo.meshInfo[i].vertices;
                m_TextComponent.UpdateGeometry(textInfo.meshInfo[i].mesh, i);
            }
            
            // The step time also sets how fast the swing moves, since loopCount advances once per
            // step.
            yield return new WaitForSeconds(DangleRefresh);
        }
    }
    /// <summary>
    /// The Range attribute keeps the Inspector value between 0.01 and 0.1 s.
    /// </summary>
    [Header("Dangle")]
    [Range(.01f,.1f)]
    public float DangleRefresh=.05f;
    public Vector2 DanglingRange = new Vector2(10, 25);
    public Vector2 DanglingSpeed = new Vector2(1f, 3f);
    /// <summary>
    /// Per-character state for the jitter and dangling coroutines.
    /// </summary>
    private struct VertexAnim
    {
        public float angleRange;
        public float angle;
        public float speed;
    }

    /// <summary>
    /// A tap on the popup stops the sequence and removes the popup early.
    /// </summary>
    public void OnPointerDown(PointerEventData eventData)
    {
        if (CelebrationCoroutine != null)
        {
            StopCoroutine(CelebrationCoroutine);
        }
        Destroy(gameObject);
    }
}
