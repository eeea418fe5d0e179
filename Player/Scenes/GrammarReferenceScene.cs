/*
 * Builds a book's grammar reference page, titled after the book, with GrammarReferenceLogic on its
 * module and a rule text above an example text.
 */
using UnityEngine;

// A book's grammar reference page (GrammarReferenceLogic).
public static class GrammarReferenceScene
{
    public static void Build(string book)
    {
        Page page = Page.Begin(book + " Grammar Reference", false, true);
        page.module.AddComponent<GrammarReferenceLogic>();
        page.Text("Rule", "I am, you are, he is", 0f, 100f);
        page.Text("Example", "I am a pupil. He is my friend.", 0f, 0f);
    }
}
