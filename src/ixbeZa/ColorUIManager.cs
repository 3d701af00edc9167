/*
 * Builds a colour palette from the child buttons of buttonPanels plus silgi as the last entry and
 * pairs button i with cl[i]. A click sets mobilePaint's paint colour, plays a sound and leaves
 * only that button's Outline enabled. Awake selects the first colour. cl needs at least childCount
 * + 1 entries, or indexing throws, and every button needs an Outline component.
 */
using UnityEngine;
using UnityEngine.UI;

namespace ixbeZa
{
    public class ColorUIManager : MonoBehaviour
    {
        public AudioClip switchColorSound;
        public Color[] cl;
        public MobilePaint mobilePaint;
        public Button[] colorpickers;
        public Transform buttonPanels;
        public Button silgi;
        [HideInInspector]
        public Image currentColorImage;

        void Awake()
        {
            // The extra slot is for silgi.
            colorpickers = new Button[buttonPanels.childCount + 1];

            int childCount = 0;
            foreach (Transform g in buttonPanels)

            {
                colorpickers[childCount] = g.GetComponent<Button>();
                childCount++;
            }
            // silgi is placed last, so it takes cl[childCount]; with 8 children that is cl[8].
            colorpickers[childCount] = silgi;

            if (colorpickers.Length < 1)
            {
                Debug.LogWarning("No colorpickers assigned at " + transform.name);
            }
            if (mobilePaint == null)
            {
                Debug.LogError("No MobilePaint assigned at " + transform.name);
            }
            ResetAllOutLine();

            for (int i = 0; i < colorpickers.Length; i++)
            {

                // Copied into locals so each listener keeps its own button and colour rather than
                // the shared loop index.
                Button btn = colorpickers[i];
                Color color = cl[i];
                if (btn != null) btn.onClick.AddListener(() =>
                {
                    SetCurrentColor(btn, color);
                    AudioSource.PlayClipAtPoint(switchColorSound, Vector3.one, PlayerPrefs.GetFloat("gameVolume", 0.5f));
                });

            }
            // The first button and colour start selected.
            SetCurrentColor(colorpickers[0], cl[0]);
        }

        public void SetCurrentColor(Button button, Color _c)
        {
            
            mobilePaint.paintColor = _c;
            // Every outline is cleared before the chosen one is set, so only one stays
            // highlighted.
            ResetAllOutLine();
            SetButtonOutLine(button,true);
            

        }
        void ResetAllOutLine()
        {

            for (int i = 0; i < colorpickers.Length;i++ )
                    SetButtonOutLine(colorpickers[i], false);

        }
        void SetButtonOutLine(Button button, bool isOutLine)
        {
           button.gameObject.GetComponent<Outline>().enabled = isOutLine;
        }

    }
}
