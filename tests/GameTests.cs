/*
 * Drives the game end to end through play/'s Program. Each test clears PlayerPrefs, resets the
 * engine and builds scene 0, then feeds typed lines to Program.Line and checks fields, texts,
 * active flags and saved keys. Engine, PlayerPrefs and the console are static and shared, so test
 * parallelization is switched off for the assembly. A "wait S" line runs round(S/0.02) frames with
 * no extra frame, while every tap line runs exactly one frame after it; "wait 2.1" is therefore
 * 105 frames.
 */
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization=true)]

/// <summary>
/// Each job through play/'s scenes and typed lines, from a clean start with nothing saved.
/// </summary>
public class GameTests {
	public GameTests(){
		// DeleteAll empties both the in-memory dictionary and PlayerPrefs.txt, so values saved by
		// an earlier test never leak into this one.
		PlayerPrefs.DeleteAll();
		Iniciar();
	}

	/// <summary>
	/// Starts the program again from scene 0, keeping what PlayerPrefs holds.
	/// </summary>
	static void Iniciar(){
		// Manager.creado is set to null before scene 0 is built again, and Mana reads the same
		// field.
		Manager.creado=null;
		// Engine.Reset drops every object, routine and contact but leaves PlayerPrefs alone, so a
		// second Iniciar works like a restart that keeps saved data.
		Engine.Reset();
		Engine.Build=Program.Build;
		Escena(0);
	}

	static void Escena(int n){
		SceneManager.LoadScene(n);
		// A single frame loads the pending scene, sends Awake, and sends Start to active
		// behaviours, so the scene is ready when the next line runs.
		Engine.Frame();
	}

	static void Lineas(params string[] lineas){
		foreach(string l in lineas){
			Program.Line(l);
		}
	}

	static T Uno<T>() where T:class{
		// Fails unless exactly one live component of type T exists. This is also how a test checks
		// which scene is loaded.
		return Assert.Single(Engine.Live<T>());
	}

	static Manager Mana{get{return Manager.creado;}}

	static PlayerSpinner Jugar(){
		// The second Play runs 106 frames (2.12 s) after the first. The start-screen test shows
		// that the run scene exists once 2.0 s have passed.
		Lineas("Play","wait 2.1","Play");
		return Uno<PlayerSpinner>();
	}

	[Fact]
	public void StartScreenSetsLanguageAndPlayLoadsTheRun(){
		Lineas("elegirIdioma 1");
		Assert.Equal("Jugar",Uno<inicio>().btnPlay.text);
		Assert.False(Uno<inicio>().idioma.activeSelf);
		Lineas("Play","wait 1.9");
		Assert.True(Uno<inicio>().Spinner.activeSelf);
		Lineas("wait 0.1");
		Uno<lava>();
	}

	[Fact]
	public void ProgressIsSavedAndLoadedOnTheNextStart(){
		Mana.Monedas=70;
		Mana.MisSpinners[3]=1;
		Mana.Estelas[2]=1;
		Mana.SpinnerID=4;
		Mana.EstelaID=3;
		Mana.Record=42;
		Mana.Guardar();
		Iniciar();
		Assert.Equal(new[]{70,1,1,4,3,42},new[]{Mana.Monedas,Mana.MisSpinners[3],Mana.Estelas[2],Mana.SpinnerID,Mana.EstelaID,Mana.Record});
		// The sprite name comes from the stub Resources.Load, which returns an asset only when the
		// matching png exists under Resources beside the test binary.
		Assert.Equal("SpinnerHD4",Uno<inicio>().ID.sprite.name);
		Assert.Equal("Estela3",Mana.EstelaMat.mainTexture.name);
	}

	[Fact]
	public void RunCountsHeightAndCoinsThenLavaEndsItAndSaves(){
		PlayerSpinner jugador=Jugar();
		for(int i=0;i<6;i++){
			Lineas("Salto 1","wait 0.4","Salto -1","wait 0.4");
		}
		Assert.InRange(jugador.Distacia,20,30);
		Assert.Equal(""+jugador.Distacia,jugador.DText.text);
		Assert.Equal(jugador.Distacia/10,jugador.monedasNivel);
		Assert.True(jugador.NewRecord.activeSelf);
		// The spinner is moved to the right edge at x 3.8, and a rightward jump is then expected
		// to come out with leftward speed. The two lines after this check the mirror case at -3.8.
		jugador.transform.position=new Vector3(3.8f,jugador.transform.position.y,0);
		Lineas("Salto 1");
		Assert.Equal(-jugador.speed,jugador.Rigi.velocity.x);
		jugador.transform.position=new Vector3(-3.8f,jugador.transform.position.y,0);
		Lineas("Salto -1");
		Assert.Equal(jugador.speed,jugador.Rigi.velocity.x);
		// 8 seconds is 400 frames, which is long enough for the lava to reach the spinner.
		Lineas("wait 8");
		Assert.True(Uno<nivel>().GameOver);
		Assert.True(jugador.Particulasfuego.activeSelf);
		Assert.Equal(jugador.Distacia,PlayerPrefs.GetInt("record"));
		Assert.Equal(jugador.monedasNivel,PlayerPrefs.GetInt("monedas"));
	}

	[Fact]
	public void TargetPaysFiveOnlyOnceAllFourSidesAreTouched(){
		PlayerSpinner jugador=Jugar();
		contador cruz=Uno<contador>();
		Lineas("wait 0.3","Salto 1","wait 0.3","Salto -1","wait 0.4","Salto -1","wait 0.4","Salto 1","wait 1.7");
		Assert.True(cruz.W && cruz.D && cruz.S && !cruz.A);
		Assert.Equal(0,cruz.Money);
		// Three leftward jumps add the missing A side. Only then does Money go to 1 and the level
		// coins gain 5.
		Lineas("Salto -1","wait 0.5","Salto -1","wait 0.5","Salto -1","wait 2.1");
		Assert.Equal(1,cruz.Money);
		Assert.Equal(jugador.Distacia/10+5,jugador.monedasNivel);
		Assert.Equal("1",cruz.Texto.text);
	}

	[Fact]
	public void PoopSticksTheSpinnerAndSwitchesOffWhatItTouchesButLava(){
		PlayerSpinner jugador=Jugar();
		GameObject poop=GameObject.FindGameObjectWithTag("poop");
		jugador.transform.position=poop.transform.position;
		// One frame gives Choques the first overlap of the spinner box and the poop box, both 1 by
		// 1 at (2.5, 16), so OnCollisionEnter2D fires before the jump is tapped.
		Lineas("wait 0.02","Salto 1");
		Assert.Equal(0,jugador.Rigi.velocity.x);
		Assert.False(poop.GetComponent<Collider2D>().enabled);
		Lineas("wait 6");
		Assert.True(Uno<nivel>().GameOver);
		Assert.True(Uno<lava>().GetComponent<Collider2D>().enabled);
	}

	[Fact]
	public void ElectricBlockFlipsColliderAndSpriteEveryTwoSeconds(){
		Escena(1);
		Elect elect=Uno<Elect>();
		Lineas("wait 2.1");
		Assert.True(elect.GetComponent<Collider2D>().enabled && elect.GetComponent<SpriteRenderer>().enabled);
		Lineas("wait 2");
		Assert.False(elect.GetComponent<Collider2D>().enabled || elect.GetComponent<SpriteRenderer>().enabled);
	}

	[Fact]
	public void DestructorFollowsTheLavaAndRemovesWhatItTouches(){
		Escena(1);
		// In the built scene the lava sits at y -4 and the destructor at y -14, 10 below it. Lava
		// moved to 15.5 should pull the destructor to 5.5, where its 10 by 1 box overlaps the
		// counter at y 6 (|6-5.5| = 0.5 < (1+1)/2), so the counter is removed.
		Uno<lava>().transform.position=new Vector3(0,15.5f,0);
		Lineas("wait 0.1");
		Assert.Equal(5.5f,Uno<destructor>().transform.position.y);
		Assert.Empty(Engine.Live<contador>());
	}

	[Fact]
	public void GameOverMenuShowsInTheLanguageAndItsButtonsLoadScenes(){
		Jugar();
		Lineas("wait 3.4");
		Assert.True(Uno<nivel>().GameOver);
		// Just after game over the menu is still hidden. It is expected to show within the next
		// 0.3 s.
		Assert.False(Uno<lava>().GameOver.activeSelf);
		Lineas("wait 0.3");
		Assert.True(Uno<lava>().GameOver.activeSelf);
		Assert.Equal("Retry",Uno<lava>().ReiniciarT.text);
		Lineas("BtnEstelas","wait 0.02");
		Uno<EstelaSelector>();
		// Language 1 is set while another scene is open. ReiniciarT is expected to show it only
		// after BtnReiniciar rebuilds the run.
		Mana.idioma=1;
		Lineas("Listo","wait 0.02","BtnSpinner","wait 0.02");
		Uno<SpinnerSelector>();
		Lineas("Listo","wait 0.02","BtnReiniciar","wait 0.02");
		Assert.Equal("Reiniciar",Uno<lava>().ReiniciarT.text);
		Lineas("BtnSalir","wait 0.02");
		Uno<inicio>();
	}

	[Fact]
	public void InterstitialIsShownOnTheLossAfterTheFifthRun(){
		StringWriter salida=new StringWriter();
		System.Console.SetOut(salida);
		Jugar();
		for(int i=0;i<5;i++){
			Lineas("wait 4","BtnReiniciar","Play");
		}
		string antes=salida.ToString();
		Lineas("wait 4");
		System.Console.SetOut(new StreamWriter(System.Console.OpenStandardOutput()){AutoFlush=true});
		Assert.Contains("interstitial ready",antes);
		Assert.DoesNotContain("interstitial shown",antes);
		Assert.Contains("interstitial shown",salida.ToString());
		Assert.Equal(1,Mana.partidaN);
	}

	[Fact]
	public void SpinnerShopSellsAnUnownedSpinnerAndSelectsOwnedOnes(){
		Mana.Monedas=50;
		Escena(2);
		SpinnerSelector tienda=Uno<SpinnerSelector>();
		Lineas("ElegirID 2");
		Assert.True(tienda.PreguntaCS.activeSelf);
		Lineas("ComprarNS");
		Assert.Equal(0,Mana.Monedas);
		Assert.True(tienda.ComproNS.activeSelf);
		// MisSpinners is 0-based and the ID is 1-based. id > 1 shows that a spinner other than the
		// first was bought.
		int id=System.Array.LastIndexOf(Mana.MisSpinners,1)+1;
		Assert.True(id>1);
		Assert.Equal(1,PlayerPrefs.GetInt("SpinnerKey"+(id-1)));
		// With 16 slots a page, ID 18 gives page (18-1)/16 = 1 and slot (18-1)%16+1 = 2.
		Lineas("AceptarRecompensa","CambiarPagina "+(id-1)/16,"ElegirID "+((id-1)%16+1));
		Assert.Equal(id,Mana.SpinnerID);
		Assert.Equal(new Color(1,1,1),tienda.Spinner[(id-1)%16].color);
	}

	[Fact]
	public void TrailShopSellsForThirtyAndDesactivarTurnsTheTrailOff(){
		Mana.Monedas=30;
		Escena(3);
		EstelaSelector tienda=Uno<EstelaSelector>();
		Lineas("ComprarNE");
		Assert.Equal(0,Mana.Monedas);
		Assert.Equal(2,System.Array.FindAll(Mana.Estelas,e=>e==1).Length);
		Assert.True(tienda.ComproNE.activeSelf);
		Lineas("Desactivar");
		Assert.Equal(0,Mana.EstelaID);
		Assert.Null(Mana.EstelaMat.mainTexture);
		Assert.Equal(new Color(1,0,0),tienda.desactivador.color);
	}

	[Fact]
	public void ShopPagesRoundUpAndWrapBothWays(){
		Escena(2);
		SpinnerSelector spinners=Uno<SpinnerSelector>();
		// 20 spinners at 16 a page make 2 pages. Going back from page 1 wraps to page 2, which
		// enables 20-16 = 4 slots.
		Lineas("CambiarPagina -1");
		Assert.Equal(2,spinners.pagina);
		Assert.Equal(4,System.Array.FindAll(spinners.Spinner,s=>s.enabled).Length);
		Lineas("CambiarPagina 1");
		Assert.Equal(1,spinners.pagina);
		Escena(3);
		EstelaSelector estelas=Uno<EstelaSelector>();
		Lineas("CambiarPagina 1");
		Assert.Equal(2,estelas.pagina);
		Assert.Equal(4,System.Array.FindAll(estelas.Estelas,s=>s.enabled).Length);
		Lineas("CambiarPagina 1");
		Assert.Equal(1,estelas.pagina);
	}

	[Fact]
	public void BuyingNeedsEnoughCoinsAndNeverDrawsAnOwnedItem(){
		Mana.Monedas=49;
		Escena(2);
		Lineas("ComprarNS");
		Assert.True(Uno<SpinnerSelector>().Sms.activeSelf);
		Assert.Equal(49,Mana.Monedas);
		Mana.Monedas=29;
		Escena(3);
		Lineas("ComprarNE");
		Assert.True(Uno<EstelaSelector>().SmsE.activeSelf);
		Assert.Equal(29,Mana.Monedas);
		Assert.Single(System.Array.FindAll(Mana.Estelas,e=>e==1));
		// Owning indexes 0 to 18 leaves index 19 as the only unowned spinner, so the draw can only
		// give SpinnerHD20.
		for(int i=0;i<19;i++){
			Mana.MisSpinners[i]=1;
		}
		Mana.Monedas=50;
		Escena(2);
		Lineas("ComprarNS");
		Assert.Equal(1,Mana.MisSpinners[19]);
		Assert.Equal("SpinnerHD20",Uno<SpinnerSelector>().MeToco.sprite.name);
	}

	[Fact]
	public void CargarKeepsDefaultsForMissingKeysAndAlwaysOwnsTheFirstItems(){
		PlayerPrefs.SetInt("monedas",7);
		// A saved id of 0 and a SpinnerKey0 of 0 are still expected to load as SpinnerID 1 and as
		// an owned first spinner.
		PlayerPrefs.SetInt("id",0);
		PlayerPrefs.SetInt("SpinnerKey0",0);
		Iniciar();
		Assert.Equal(7,Mana.Monedas);
		Assert.Equal(1,Mana.EstelaID);
		Assert.Equal(1,Mana.SpinnerID);
		Assert.Equal(1,Mana.MisSpinners[0]);
		Assert.Equal(1,Mana.Estelas[0]);
	}

	[Fact]
	public void LavaSpeedRisesEachFiftyUpToThree(){
		PlayerSpinner jugador=Jugar();
		lava fuego=Uno<lava>();
		jugador.Distacia=120;
		Lineas("wait 0.1");
		// A distance of 120 is expected to give 1 + 2 × 0.1 = 1.2, compared to 3 decimal places.
		Assert.Equal(1.2f,fuego.speedLava,3);
		fuego.speedLava=3;
		jugador.Distacia=1000;
		Lineas("wait 0.1");
		Assert.Equal(3f,fuego.speedLava);
	}
}
