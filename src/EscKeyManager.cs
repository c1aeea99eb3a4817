/*
 * Handles each Escape press by the current game state. During play the first press pauses and
 * opens the pause dialog, and a press while paused goes to the exit path. Menu-like screens go
 * straight to the exit path, and loading and unlisted states ignore the key. Scene objects are
 * looked up by name on every press, with a dummy-named object tried when the real one is absent.
 */
using UnityEngine;

public class EscKeyManager : MonoBehaviour
{
    UnityEngine.GameObject  blackScreenBG_;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // Once per press: a held key does not repeat.
        if (Input.GetKeyDown(KeyCode.Escape))
        {


            switch (GameData.currentStatus)
            {
                case GameData.gameStatus.GAME:
                    EscPause();
                    break;

                case GameData.gameStatus.TITLE:         // タイトル画面
                case GameData.gameStatus.GAME_OVER:     // ゲームオーバー画面
                case GameData.gameStatus.BRIEFING:      // ミッション表示画面
                case GameData.gameStatus.TICKET_PURCHASE:
                case GameData.gameStatus.SETTING:   // 設定画面
                    EscAppCExitAD();
                    break;

                case GameData.gameStatus.LOADING:       // ロード画面
                    break;

                default:
                    break;
            }
        }
    }

    /// <summary>
    /// Returns early while an object named ExitDialogGO exists, so repeated presses do not open a
    /// second exit dialog.
    /// </summary>
    private void EscAppCExitAD()
    {
        UnityEngine.GameObject sceneManager = UnityEngine.GameObject.Find("SceneManager");

        if (sceneManager == null)
        {
            sceneManager = UnityEngine.GameObject.Find("dummySceneManager");
        }


        // ゲームオーバー画面のエスケープでも、ダイアログ表示中であればアプリを終了させない
        if (UnityEngine.GameObject.Find("ExitDialogGO"))
        {
            return;
        }


        if (DataManager.isAdOff)
        {
            // SendMessage expects a receiver named ExitAppDialog on the found object; by default
            // Unity reports an error if none exists.
            sceneManager.SendMessage("ExitAppDialog");


        }
        else
        {
            // With ads on, Escape shows AppC's cut-in view instead of the exit dialog.
            AppC.ShowCutinViewFinish_Android(AppC.CutinView.Top);   // 全面広告を呼び出してスライド広告
        }
    }

    private void EscPause()
    {
        // The pause flag decides the branch: paused state sends Escape on toward exiting rather
        // than pausing again.
        if (GameController.isPause == false)
        {
            UnityEngine.GameObject gameController = UnityEngine.GameObject.Find("GameController");

            if (gameController == null)
            {
                gameController = UnityEngine.GameObject.Find("dummyGameController");
            }

            gameController.GetComponent<GameController>().GamePause();


            UnityEngine.GameObject sceneManager = UnityEngine.GameObject.Find("SceneManager");

            if (sceneManager == null)
            {
                sceneManager = UnityEngine.GameObject.Find("dummySceneManager");
            }

            sceneManager.GetComponent<SetDialogGO>().DspPauseDialog();
        }
        else
        {
            EscAppCExitAD();
        }
    }
}
