/*
 * Holds one side's name, gold and elixir labels in the replay screen and keeps the numbers in
 * backing fields. Nickname reads and writes the label text directly, while Gold and Elixir store
 * their value and then render it. ValidateReferences logs each missing label against a context
 * object and is virtual for derived panels.
 */
using System;
using SollaRix.Client;
using UnityEngine;

namespace SollaRix.UIScreens.Replay.Controls
{
    [Serializable]
    public class DefenderPanelControls
    {
        public UILabel NicknameLabel;
        public UILabel GoldLabel;
        public UILabel ElixirLabel;

        private int _gold;
        private int _elixir;

        /// <summary>
        /// Reads and writes the label with no null check, so it needs NicknameLabel assigned.
        /// </summary>
        public string Nickname
        {
            get { return NicknameLabel.text; }
            set { NicknameLabel.text = value; }
        }

        public int Gold
        {
            get { return _gold; }
            set
            {
                // The value is stored even when the label is missing, so the getter still returns
                // it.
                _gold = value;
                if (GoldLabel != null)
                {
                    // The invariant culture keeps number formatting the same whatever the device
                    // locale is.
                    GoldLabel.text = value.ToString(System.Globalization.CultureInfo.InvariantCulture);
                }
                else
                {
                    Debug.LogError("GoldLabel reference missing!");
                }
            }
        }

        public int Elixir
        {
            get { return _elixir; }
            set
            {
                _elixir = value;
                if (ElixirLabel != null)
                {
                    ElixirLabel.text = value.ToString(System.Globalization.CultureInfo.InvariantCulture);
                }
                else
                {
                    Debug.LogError("ElixirLabel reference missing!");
                }
            }
        }

        /// <summary>
        /// Only logs, so a missing label shows up in the console without stopping the screen.
        /// </summary>
        public virtual void ValidateReferences(UnityEngine.Object context)
        {
            if (NicknameLabel == null)
            {
                Debug.LogError("NicknameLabel reference missing!", context);
            }

            if (GoldLabel == null)
            {
                Debug.LogError("GoldLabel reference missing!", context);
            }

            if (ElixirLabel == null)
            {
                Debug.LogError("ElixirLabel reference missing!", context);
            }
        }
    }
}
