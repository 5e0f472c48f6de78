namespace Assets.Scripts.UIControllers
{
    using SollaRix.Client.UI;
    using SollaRix.Client.Character;

    using UnityEngine;

    /// <summary>
    /// Controls champion's health visualization
    /// </summary>
    public class HealthBarController : MonoBehaviour
    {
        /// <summary>
        /// Number of health points in health bar
        /// </summary>
        private int _healthItemsNumber;

        /// <summary>
        /// Health amount in one item in health bar
        /// </summary>
        private int _itemHealthAmount;
    
        /// <summary>
        /// Represents health bar item
        /// </summary>
        public UIProgressBar HealthItem;

        /// <summary>
        /// Represents container for health bar items
        /// </summary>
        public UIGrid Grid;

        /// <summary>
        /// Reference to modificated background element
        /// </summary>
        public UISprite Background;

        /// <summary>
        /// Health items
        /// </summary>
        private UIProgressBar[] _healthItems;

        /// <summary>
        /// Reference to the health bar widget
        /// </summary>
        private UIWidget _healthBar;

        /// <summary>
        /// Reference to the health manager instance
        /// </summary>
        private HealthManager _healthBaManager;

        /// <summary>
        /// Reposition Grid position on script enable
        /// </summary>
        private void OnEnable()
        {
            Grid.Reposition();
        }

        /// <summary>
        /// HideHealthbar
        /// </summary>
        private void OnDisable()
        {
            // Starts at child 1 because child 0 is not a health item; only the items after it are
            // hidden.
            for (int i = 1, j = this.Grid.transform.childCount; i < j; i++)
            {
                this.Grid.transform.GetChild(i).gameObject.SetActive(false);
            }
        }

        /// <summary>
        /// Initialize healthbar items
        /// </summary>
        public void Reset()
        {
            _healthBaManager = HealthManager.Instance;
            _itemHealthAmount = this._healthBaManager.ItemHealthAmount;
            _healthItemsNumber = this._healthBaManager.HealthItemsNumber;

            _healthBar = GetComponent<UIWidget>();
            // Example: a cell width of 12.4 rounds up to 13, and five items give a bar 65 wide.
            _healthBar.width = Mathf.CeilToInt(Grid.cellWidth) * _healthItemsNumber;
            Background.width = _healthBar.width;
            // Shifts the grid left by half the bar minus one cell so the first cell's centre sits
            // at the bar's left edge plus half a cell.
            Grid.transform.localPosition = new Vector3(-(_healthBar.width - Grid.cellWidth) / 2f, Grid.transform.localPosition.y, Grid.transform.localPosition.z);
            _healthItems = new UIProgressBar[_healthItemsNumber];

            for (int i = 0; i < _healthItemsNumber; i++)
            {
                // Existing grid children after child 0 are reused; new items are instantiated only
                // when there are not enough.
                if (i < Grid.transform.childCount - 1)
                {
                    _healthItems[i] = Grid.transform.GetChild(i + 1).GetComponent<UIProgressBar>();
                    _healthItems[i].gameObject.SetActive(true);
                    _healthItems[i].value = 1f;
                }
                else
                {
                    var go = Instantiate(this.HealthItem.gameObject);
                    go.transform.parent = Grid.transform;
                    go.transform.localScale = Vector3.one;
                    go.transform.localPosition = Vector3.one;
                    go.SetActive(true);
                    _healthItems[i] = go.GetComponent<UIProgressBar>();
                    _healthItems[i].gameObject.SetActive(true);
                    _healthItems[i].value = 1f;
                }
               
            }

        }

        /// <summary>
        /// Updates target's health
        /// </summary>
        public void UpdateHealth(int health)
        {
            // Assumes Reset has run; otherwise the fields are zero or null.
            GameUI.RaidScreen.Controls.ChampionsPallete.SetCurrentChampHpValue((float)health / (_itemHealthAmount * _healthItemsNumber));
        
            for (int i = 0; i < _healthItems.Length; i++)
            {
                // Each item shows its own slice. Example: 25 health with 10 per item gives 1, 1,
                // 0.5, then 0 for every item after.
                _healthItems[i].value = Mathf.Clamp((float)health / _itemHealthAmount - i, 0, 1);
            }
        }

        /// <summary>
        /// Starts invincibility
        /// </summary>
        public void StartInvincibility()
        {
            Background.GetComponent<TweenScale>().enabled = true;
        }

        /// <summary>
        /// Stops invincibility
        /// </summary>
        public void StopInvincibility()
        {
            Background.GetComponent<TweenScale>().enabled = false;
            // The scale is reset because disabling the tween leaves the background at whatever
            // scale it had reached.
            Background.transform.localScale = Vector3.one;
        }
    }   
}
