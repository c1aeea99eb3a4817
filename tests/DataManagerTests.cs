using UnityEngine;
using Xunit;

namespace Tests
{
	// The save rules of DataManager on the ZDatabase store, through its own methods. Each test
	// starts from empty prefs; Restart() is the next start of the program: the saved prefs stay,
	// the statics come back to their first values and a new DataManager runs InitData.
	public class DataManagerTests : Play {

		DataManager dm;

		public DataManagerTests() : base(false){
			dm = Restart();
		}

		new static DataManager Restart(){
			DataManager.coinVal = 0;
			DataManager.lvVal = 0;
			DataManager.lifeVal = 0;
			DataManager.playTicketVal = 0;
			DataManager.nextLvUpCoin = 0;
			DataManager.maxMateVal = 1;
			DataManager.scoreBonus = 0;
			DataManager.coinPopVal = 0;
			DataManager.MAX_LEVEL = 20;
			DataManager.ticketInterval = 600;
			DataManager.isDesbugMode = false;
			DataManager.isAdOff = false;
			DataManager dataManager = new GameObject("DataManager").AddComponent<DataManager>();
			dataManager.InitData();
			return dataManager;
		}

		[Fact]
		public void FirstPlayWritesStartingDataOnce(){
			Assert.Equal(0, DataManager.coinVal);
			Assert.Equal(1, DataManager.lvVal);
			Assert.Equal(5, DataManager.playTicketVal);
			Assert.True(dm.GetIsBGM());
			Assert.True(dm.GetIsSE());
			Assert.Equal(0, dm.HighScore);
			Assert.False(DataManager.isAdOff);

			// A later start keeps what was saved instead of writing the starting data again.
			dm.SaveAndAddCoinVal(50);
			dm.TicketConsume();
			dm = Restart();
			Assert.Equal(50, DataManager.coinVal);
			Assert.Equal(4, DataManager.playTicketVal);
		}

		[Fact]
		public void CoinsAddedAndSpentAreSaved(){
			dm.SaveAndAddCoinVal(1000);
			dm.SaveAndAddCoinVal(-300);
			Assert.Equal(700, DataManager.coinVal);
			dm = Restart();
			Assert.Equal(700, DataManager.coinVal);
		}

		[Fact]
		public void CoinsStopAt9999999(){
			dm.SaveAndAddCoinVal(9999000);
			dm.SaveAndAddCoinVal(100000);
			Assert.Equal(9999999, DataManager.coinVal);
			dm = Restart();
			Assert.Equal(9999999, DataManager.coinVal);
		}

		[Fact]
		public void PurchasedTicketsGoPastTheRefillMaxUpTo999(){
			dm.PurchaseTicket(30);
			Assert.Equal(35, DataManager.playTicketVal);
			Assert.True(DataManager.playTicketVal > dm.GetPlayTicketMaxVal());
			for(int i = 0; i < 33; i++){
				dm.PurchaseTicket(30);
			}
			Assert.Equal(999, DataManager.playTicketVal);
			dm = Restart();
			Assert.Equal(999, DataManager.playTicketVal);
		}

		[Fact]
		public void BgmAndSeFlagsAreSavedApart(){
			Assert.False(dm.SetIsBGM(false));
			Assert.True(dm.GetIsSE());
			Assert.False(dm.SetIsSE(false));
			dm = Restart();
			Assert.False(dm.GetIsBGM());
			Assert.False(dm.GetIsSE());
			Assert.True(dm.SetIsBGM(true));
			dm = Restart();
			Assert.True(dm.GetIsBGM());
			Assert.False(dm.GetIsSE());
		}

		[Fact]
		public void HighScoreIsKeptOnTheNextStart(){
			dm.HighScore = 12345;
			dm = Restart();
			Assert.Equal(12345, dm.HighScore);
		}
	}
}
