using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The runner, on the object named StandardRun. While the run is on it counts the score into
/// "scores" and the HUD, and the left and right arrow keys move it one lane.
/// </summary>
public class PlayerControl : MonoBehaviour {

	public Text scoreText;
	public GameObject gameOverScreen;
	public int score;

	// The lanes' x positions, as SpawnObstacleScript places obstacles.
	float[] lanes = { -0.123f, -0.029f, 0.058f };
	int lane = 1;

	void Update () {
		if (PlayerPrefs.GetString ("MAINDONE") != "yes" || GameManager.Instance.isGameOver || Time.timeScale == 0) {
			return;
		}

		if (GameManager.Instance.isScoreMultiplierOn) {
			score += GameManager.Instance.scoreMultipler;
		} else {
			score += 1;
		}
		PlayerPrefs.SetInt ("scores", score);
		scoreText.text = score.ToString ();

		if (Input.GetKeyDown (KeyCode.LeftArrow) && lane > 0) {
			lane--;
		}
		if (Input.GetKeyDown (KeyCode.RightArrow) && lane < lanes.Length - 1) {
			lane++;
		}
		Vector3 position = transform.position;
		position.x = lanes [lane];
		transform.position = position;
	}

	/// <summary>
	/// Saves the run's score, banks the run's laddus into totalLadoo and shows the game-over screen,
	/// whose gameOverScript shows the counts.
	/// </summary>
	public void gameOver () {
		PlayerPrefs.SetInt ("GameScore", score);
		PlayerPrefs.SetInt ("totalLadoo", PlayerPrefs.GetInt ("totalLadoo") + PlayerPrefs.GetInt ("ladduCount"));
		PlayerPrefs.SetInt ("ladduCount", 0);
		gameOverScreen.SetActive (true);
	}
}
