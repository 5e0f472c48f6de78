/*
 * Opens a chat panel by activating its target object, then refreshing the layout in two chained
 * end-of-frame steps: the table repositions its rows, and only after that callback runs does the
 * scroll view reset its position.
 */
using UnityEngine;

namespace SollaRix.Client.UI
{
    public class OpenChatButton : MonoBehaviour
    {
        [SerializeField] private GameObject _target;
        [SerializeField] private UITable _table;
        [SerializeField] private UIScrollView _scrollView;

        private void Awake()
        {
            // Only the first missing reference is logged, since each check returns.
            if (_target == null)
            {
                Debug.LogError("Target reference missing");
                return;
            }

            if (_table == null)
            {
                Debug.LogError("Table reference missing");
                return;
            }

            if (_scrollView == null)
            {
                Debug.LogError("ScrollView reference missing");
                return;
            }
        }

        private void OnClick()
        {
            _target.SetActive(true);
            GameLogic.Instance.EndOfFrame(delegate
            {
                _table.Reposition();
                GameLogic.Instance.EndOfFrame(_scrollView.ResetPosition);
            });
        }
    }
}
