using UnityEngine;

public class ActivityPlayer : MonoBehaviour {

	public bool isStoreActive;
	public int enemiesToKill = 5;

	private int gameStatus;
	private int playerHealth = 100;
	private bool isGameOver;
	private PauseController pauseController;
	private GenerateEnemies generateEnemies;

	void Start()
	{
		pauseController = FindObjectOfType<PauseController>();
		generateEnemies = FindObjectOfType<GenerateEnemies>();
		pauseController.ChangeGameStatus(2);
		GenerateOpponentEnemies();
	}

	public void ChangeGameStatus(int num)
	{
		gameStatus = num;
	}

	public void DecreaseHealth(int damage)
	{
		playerHealth -= damage;
		print("Player health: " + playerHealth);
		if(playerHealth <= 0)
		{
			GameEnd(5);
		}
	}

	public void EnemyKilled()
	{
		SettingsGame.SetEnemyKilled(SettingsGame.GetEnemyKilled() + 1);
		print("Enemy killed: " + SettingsGame.GetEnemyKilled() + " of " + enemiesToKill);
		if(SettingsGame.GetEnemyKilled() >= enemiesToKill)
		{
			GameEnd(4);
		}
	}

	public void GenerateOpponentEnemies()
	{
		if(gameStatus == 2)
		{
			int killed = SettingsGame.GetEnemyKilled();
			generateEnemies.GenerateEnemyAt(killed % 3 + 1, killed % 6);
		}
	}

	private void GameEnd(int status)
	{
		if(isGameOver)
			return;
		isGameOver = true;
		pauseController.ChangeGameStatus(status);
		Application.LoadLevel("GameOver");
	}
}
