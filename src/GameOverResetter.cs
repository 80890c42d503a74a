/*
 * When this component is enabled, it resets shared game state: money to 1000, both loan slots
 * cleared, investor lists emptied, and the game-over flag raised.
 */
using UnityEngine;
using UnityEngine.UI;
public class GameOverResetter : MonoBehaviour {
    private void OnEnable()
    {
        _main _mvar = _main.vars();
        _mvar.money = 1000f;

        // Only slots 0 and 1 are reset, so each loan array needs at least two entries.
        _mvar.loanOut[0] = false;
        _mvar.loanRemaining[0] = 0;
        _mvar.loanDueDate[0] = 0;

        _mvar.loanOut[1] = false;
        _mvar.loanRemaining[1] = 0;
        _mvar.loanDueDate[1] = 0;

        // Fresh lists replace the old ones, so any code still holding the old references keeps
        // their contents.
        _mvar.investorname = new System.Collections.Generic.List<string>();
        _mvar.investorpercentage = new System.Collections.Generic.List<float>();

        _mvar.gameover = true;
    }
}
