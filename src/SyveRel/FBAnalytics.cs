/*
 * Wraps Firebase Analytics in a scene singleton, and the game reports through its static GA_
 * methods. Awake registers the first component as instance and runs init. init fixes a per-install
 * user id in PlayerPrefs and starts the asynchronous Firebase dependency check. Only when that
 * check reports Available does InitializeFirebase enable collection and set the user id, sign-up
 * property and session timings. Each GA_ method writes a debug line and, if instance exists, sends
 * one event built from this class's event and parameter name fields plus Firebase's standard
 * names, passing its arguments through as given. DepStatus exposes the check result to other code.
 */
using UnityEngine;
using System;
using Firebase;
using Firebase.Analytics;

namespace SyveRel
{
    public class FBAnalytics : MonoBehaviour
	{
        /// <summary>
        /// Set by the first FBAnalytics whose Awake runs. The static GA_ methods read the name
        /// fields through it, so they can only log once it is set.
        /// </summary>
        public static FBAnalytics instance = null;

        protected bool firebaseInitialized = false;

        // This install's own analytics user id, made on its first start and kept in PlayerPrefs.
        string userId;


        //Variables to store the EVENT NAMES of the game
        private string _eventItemActioned = "ItemActioned";
        /// <summary>
        /// These names are instance fields rather than constants, so every static GA_ method must
        /// check instance before reaching them.
        /// </summary>
        private string _eventComment = "Comment";
		private string _eventLevelStats = "LevelStats";
		private string _eventMissionCompleted = "MissionCompleted";
		private string _eventMissionFailed = "MissionFailed";
		private string _eventExtraMoves = "ExtraMoves";
		private string _eventBuyPowerUp = "BuyPowerUp";
		private string _eventBuyBooster = "BuyBooster";
		private string _eventSpecialEvent = "SpecialEvent";
		private string _eventDLC = "DLC";
		private string _eventStoreBuy = "StoreBuy";
		private string _eventSocial = "Social";
		private string _eventLifesBuy = "LifesBuy";
		private string _eventAdShow = "ViewAd";
		private string _eventTutorial = "Tutorial";
		private string _eventRoulette = "Roulette";
		private string _eventItemCollected = "ItemCollected";
		private string _eventSpinSummary = "SpinSummary";
		private string _eventClaimCoins = "ClaimCoins";

		//Variables to store the PARAMETERS of the events of the game
		private string _paramMaxLevel = "MaxLevel";
		/// <summary>
		/// Custom parameter names sit beside Firebase's built-in ones, such as the level, value and
		/// currency parameters, which the methods use instead where a standard name exists.
		/// </summary>
		private string _paramIsTutorial = "IsTutorial";
		private string _paramMode  = "Mode";
		private string _paramReward  = "Reward";
		private string _paramRewardCount  = "rewardCount";
		private string _paramAction  = "Action";
		private string _paramItemID  = "itemID";
		private string _paramItemName  = "itemName";
		private string _paramItemType  = "itemType";
		private string _paramScene  = "Scene";
		private string _paramSecondsPlayed  = "SecondsPlayed";
		private string _paramStars  = "Stars";
		private string _paramPoints  = "Points";
		private string _paramMaxCombo  = "MaxCombo";
		private string _paramMidCombo  = "MidCombo";
		private string _paramNumCombos  = "NumCombos";
		private string _paramStatus  = "Status";
		private string _paramMissionName  = "MissionName";
		private string _paramUserScore  = "UserScore";
		private string _paramCost  = "Cost";
		private string _paramPowerUp  = "PowerUp";
		private string _paramBooster  = "Booster";
		private string _paramPackage  = "Package";
		private string _paramSocialType  = "SocialType";
		private string _paramIsFree  = "IsFree";
		private string _paramOrientation  = "Orientation";
		private string _paramMinutesPlayed  = "MinutesPlayed";
		private string _paramTutorialID  = "TutorialID";
		private string _paramTutorialName  = "TutorialName";
		private string _paramBetPerLine  = "BetPerLine";
		private string _paramIsFreeSpin  = "IsFreeSpin";
		private string _paramLinesBet  = "LinesBet";
		private string _paramNumberWinningLines  = "NumberWinningLines";
		private string _paramRoulette  = "Roulette";
		private string _paramCoins  = "Coins";
		private string _paramUserCoins  = "UserCoins";

		//This property returns the result of the Firebase dependency check
		public static DependencyStatus DepStatus
		{
			get
			{
				// Before any Awake has run, or once no instance exists, this reports
				// UnavailableOther. That is the same value dependencyStatus holds before the check
				// completes, so "not checked yet" and "not available" look alike to callers.
				return instance != null ? instance.dependencyStatus : DependencyStatus.UnavailableOther;
			}
		}

		/// <summary>
		/// Written only inside the task continuation in init. It stays UnavailableOther if the
		/// check faults or is cancelled.
		/// </summary>
		DependencyStatus dependencyStatus = DependencyStatus.UnavailableOther;

		//Here we create the singleton instance and start the Firebase initialization
		void Awake()
		{
			// createInstance must run first so instance is non-null here. On a duplicate
			// component, Destroy is deferred, so this line still runs and calls init again on the
			// existing instance, which repeats the dependency check.
			createInstance();
			instance.init();
			
		}

		//CreateInstance is a Singleton function that keeps a single FBAnalytics component in the scene
		public void createInstance()
		{
			if (instance == null)
			{
				instance = this;
			}
			else if (instance != this)
			{
				// Destroy removes only this component, not its GameObject, so other components on
				// the same object keep working.
				Destroy(this);
			}
		}

		
		public void init() 
		{
            Debug.Log("------------- init");
            // Read here, on the main thread as PlayerPrefs needs: the continuation below may run
            // on another thread.
            userId = PlayerPrefs.GetString("analyticsUserId", Guid.NewGuid().ToString());
            // GetString's default is a new GUID only when the key is missing. Saving the value
            // every time makes the first run's GUID permanent, and later runs read that same id
            // back and discard the freshly made default.
            PlayerPrefs.SetString("analyticsUserId", userId);
            // The check returns at once and the lambda runs when it finishes. init therefore
            // returns, and prints its final log, before any result is known.
            Firebase.FirebaseApp.CheckAndFixDependenciesAsync().ContinueWith(task => {
                // A faulted or cancelled check has no result; it is logged and analytics stay off.
                if (task.IsFaulted || task.IsCanceled)
                {
                    Debug.LogError("Firebase dependency check failed: " + task.Exception);
                    return;
                }
                // Result is read only after the faulted and cancelled cases are ruled out, because
                // reading Result on a faulted task throws.
                dependencyStatus = task.Result;

                if (dependencyStatus == Firebase.DependencyStatus.Available)
                {
                    Debug.Log("------------- InitializeFirebase");
                    // Only an Available status configures analytics. Any other status is logged as
                    // an error, and InitializeFirebase is never called for this run.
                    InitializeFirebase();
                }
                else
                {
                    Debug.LogError(
                      "Could not resolve all Firebase dependencies: " + dependencyStatus);
                }
               
            });

            Debug.Log("------------- Fin");
        }

        // Setup Firebase Analytics (optionally set user properties).
        void InitializeFirebase()
        {
            // Set whether analytics collection is enabled.
            Debug.Log("Enabling data collection.");
            FirebaseAnalytics.SetAnalyticsCollectionEnabled(true);

            // Here we set the user's sign up method.
            Debug.Log("Set user properties.");
            // Set the user's sign up method.
            FirebaseAnalytics.SetUserProperty(
              FirebaseAnalytics.UserPropertySignUpMethod, "Google");

            // Set the user ID.
            FirebaseAnalytics.SetUserId(userId);

            // Set default session duration values.
            FirebaseAnalytics.SetMinimumSessionDuration(new TimeSpan(0, 0, 10));
            // TimeSpan takes hours, minutes and seconds here: the minimum session length is 10
            // seconds and the inactivity timeout is 30 minutes.
            FirebaseAnalytics.SetSessionTimeoutDuration(new TimeSpan(0, 30, 0));

            firebaseInitialized = true;
        }
       

        //The functions below are called throughtout the game when the player finishes a level, a mission or uses a power up
        //Log an analytics event with the arguments received.
        public static void GA_levelPlayed(int level, int maxLevel, bool isTutorial)
        {
            Debug.Log("GA_levelPlayed");

            // Every GA_ method checks only that the singleton exists, not that the dependency
            // check has finished. A call made before any Awake does nothing beyond the debug log.
            if (instance)
            {
                Debug.Log("Execute GA_levelPlayed");
                FirebaseAnalytics.LogEvent(FirebaseAnalytics.EventLevelStart, 
                    new Parameter(FirebaseAnalytics.ParameterLevel, level),
                    new Parameter(instance._paramMaxLevel, maxLevel), 
                    new Parameter(instance._paramIsTutorial, isTutorial ? 1 : 0));
                Debug.Log("End GA_levelPlayed");
            }
        }

        //Log an analytics event with the arguments received.
        public static void GA_levelFinished(int level, int maxLevel, int mode, int rewardCounter)
        {
            Debug.Log("GA_levelFinished");

            if (instance)
            {
                Debug.Log("Execute GA_levelFinished");
                // Shares Firebase's standard level-end event with GA_EndlessMode. This one sends
                // the level number, Mode and Reward together.
                FirebaseAnalytics.LogEvent(FirebaseAnalytics.EventLevelEnd, 
                    new Parameter(FirebaseAnalytics.ParameterLevel, level),
                    new Parameter(instance._paramMaxLevel, maxLevel), 
                    new Parameter(instance._paramMode, mode), 
                    new Parameter(instance._paramReward, rewardCounter));
            }
        }

        //Log an analytics event with the arguments received.
        public static void GA_EndlessMode(int arcadeMode, int maxLevel, int rewardCounter)
        {
            Debug.Log("GA_EndlessMode");

            if (instance)
            {
                // Endless runs send no level parameter. The arcade mode goes into Mode and the
                // reward counter into Reward under the same level-end event, so these events
                // differ from GA_levelFinished only by which parameters they carry.
                FirebaseAnalytics.LogEvent(FirebaseAnalytics.EventLevelEnd, 
                    new Parameter(instance._paramMode, arcadeMode), 
                    new Parameter(instance._paramMaxLevel, maxLevel), 
                    new Parameter(instance._paramReward, rewardCounter));
            }
        }

        //Log an analytics event with the arguments received.
        public static void GA_powerUpUsed(int level, int maxLevel, string action, string itemId, string itemName, string itemType)
        {
			Debug.Log("GA_powerUpUsed");

            if (instance)
            {

                // Sends the same ItemActioned event and parameter names as GA_boosterUsed. The
                // event itself does not record which method sent it, so only the action and item
                // values tell power-ups from boosters.
                FirebaseAnalytics.LogEvent(instance._eventItemActioned, 
                    new Parameter(FirebaseAnalytics.ParameterLevel, level), 
                    new Parameter(instance._paramMaxLevel, maxLevel),
    				new Parameter(instance._paramAction, action), 
                    new Parameter(instance._paramItemID, itemId), 
                    new Parameter(instance._paramItemName, itemName), 
                    new Parameter(instance._paramItemType, itemType));
            }
		}

        //Log an analytics event with the arguments received.
        public static void GA_Comment(int level, int maxLevel, string scene)
        {
			Debug.Log("GA_Comment");

			if (instance) {
				// Records where a comment was made through the Scene string, next to the current
				// and maximum level.
				FirebaseAnalytics.LogEvent(instance._eventComment, 
                    new Parameter(FirebaseAnalytics.ParameterLevel, level), 
                    new Parameter(instance._paramMaxLevel, maxLevel), 
                    new Parameter(instance._paramScene, scene));
			}
		}

        //Log an analytics event with the arguments received.
        public static void GA_boosterUsed(int level, int maxLevel, string action, string itemId, string itemName, string itemType)
        {
			Debug.Log("GA_boosterUsed");

			if (instance) {

				FirebaseAnalytics.LogEvent(instance._eventItemActioned, 
                    new Parameter(FirebaseAnalytics.ParameterLevel, level), 
                    new Parameter(instance._paramMaxLevel, maxLevel), 
                    new Parameter(instance._paramAction, action),
    				new Parameter(instance._paramItemID, itemId), 
                    new Parameter(instance._paramItemName, itemName), 
                    new Parameter(instance._paramItemType, itemType));
			}
		}

        //Log an analytics event with the arguments received.
        public static void GA_LevelStats(int level, int maxLevel, int stars, int points, int maxCombo, int midCombo, int numCombos, int secPlayed, string status)
        {
			Debug.Log("GA_LevelStats");

			if (instance) {

				// The points argument is sent under the Points parameter name.
				FirebaseAnalytics.LogEvent(instance._eventLevelStats, 
                    new Parameter(FirebaseAnalytics.ParameterLevel, level), 
                    new Parameter(instance._paramMaxLevel, maxLevel), 
                    new Parameter(instance._paramStars, stars),
					new Parameter(instance._paramPoints, points), 
                    new Parameter(instance._paramMaxCombo, maxCombo), 
                    new Parameter(instance._paramMidCombo, midCombo), 
                    new Parameter(instance._paramNumCombos, numCombos), 
                    new Parameter(instance._paramSecondsPlayed, secPlayed), 
                    new Parameter(instance._paramStatus, status));
			}
		}

        //Log an analytics event with the arguments received.
        public static void GA_KPILevelStats(int level, int maxLevel, int stars, int actualPoints, string status, int minPlayed)
        {
			Debug.Log("GA_KPILevelStats");

			if (instance) {

				// Uses the same LevelStats event as GA_LevelStats but sends minutes played instead
				// of seconds and no combo counts. Both shapes therefore arrive under one event
				// name.
				FirebaseAnalytics.LogEvent(instance._eventLevelStats, 
                    new Parameter(FirebaseAnalytics.ParameterLevel, level), 
                    new Parameter(instance._paramMaxLevel, maxLevel), 
                    new Parameter(instance._paramStars, stars),
					new Parameter(instance._paramPoints, actualPoints), 
                    new Parameter(instance._paramMinutesPlayed, minPlayed), 
                    new Parameter(instance._paramStatus, status));
			}
		}

        //Log an analytics event with the arguments received.
        public static void GA_MissionCompleted(int level, int maxLevel, bool isTutorial, string mission, int score)
        {
			Debug.Log("GA_MissionCompleted");

			if (instance) {

				// Sends the same parameters as GA_MissionFailed; only the event name differs.
				// Score goes under UserScore exactly as given.
				FirebaseAnalytics.LogEvent(instance._eventMissionCompleted, 
                    new Parameter(FirebaseAnalytics.ParameterLevel, level), 
                    new Parameter(instance._paramMaxLevel, maxLevel), 
                    new Parameter(instance._paramIsTutorial, isTutorial ? 1 : 0),
					new Parameter(instance._paramMissionName, mission), 
                    new Parameter(instance._paramUserScore, score));
			}
		}

        //Log an analytics event with the arguments received.
        public static void GA_MissionFailed(int level, int maxLevel, bool isTutorial, string mission, int score)
        {
            Debug.Log("GA_MissionFailed");

			if (instance) {

				FirebaseAnalytics.LogEvent(instance._eventMissionFailed, 
                    new Parameter(FirebaseAnalytics.ParameterLevel, level), 
                    new Parameter(instance._paramMaxLevel, maxLevel), 
                    new Parameter(instance._paramIsTutorial, isTutorial ? 1 : 0),
					new Parameter(instance._paramMissionName, mission), 
                    new Parameter(instance._paramUserScore, score));
			}
		}

        //Log an analytics event with the arguments received.
        public static void GA_extraMoves(int level, int maxLevel, double cost)
        {
            Debug.Log("GA_extraMoves");

            if (instance)
            {
                // cost is a double, so it is sent as a floating-point value, for example 0.99
                // stays 0.99 rather than being rounded to an int.
                FirebaseAnalytics.LogEvent(instance._eventExtraMoves, 
                    new Parameter(FirebaseAnalytics.ParameterLevel, level), 
                    new Parameter(instance._paramMaxLevel, maxLevel), 
                    new Parameter(instance._paramCost, cost));
            }
        }

        //Log an analytics event with the arguments received.
        public static void GA_extraPowerUp(int level, int maxLevel, double cost, string pUpName )
        {
            Debug.Log("GA_extraPowerUp");

            if (instance)
            {
                // Power-up and booster purchases use separate events, but each sends level, max
                // level, cost and a name under its own parameter.
                FirebaseAnalytics.LogEvent(instance._eventBuyPowerUp, 
                    new Parameter(FirebaseAnalytics.ParameterLevel, level), 
                    new Parameter(instance._paramMaxLevel, maxLevel), 
                    new Parameter(instance._paramCost, cost), 
                    new Parameter(instance._paramPowerUp, pUpName));
            }
        }

        //Log an analytics event with the arguments received.
        public static void GA_extraBooster(int level, int maxLevel, double cost, string boostName)
        {
            Debug.Log("GA_extraBooster");

            if (instance)
            {
                FirebaseAnalytics.LogEvent(instance._eventBuyBooster, 
                    new Parameter(FirebaseAnalytics.ParameterLevel, level), 
                    new Parameter(instance._paramMaxLevel, maxLevel), 
                    new Parameter(instance._paramCost, cost), 
                    new Parameter(instance._paramBooster, boostName));
            }
        }

        //Log an analytics event with the arguments received.
        public static void GA_enterSpecialEvent(int level, int maxLevel, bool isTutorial, string mission)
        {
            Debug.Log("GA_enterSpecialEvent");

			if (instance) {

				// Sends the same parameters as GA_enterDLC; only the event name differs. The
				// mission string goes under MissionName.
				FirebaseAnalytics.LogEvent(instance._eventSpecialEvent, 
                    new Parameter(FirebaseAnalytics.ParameterLevel, level),
					new Parameter(instance._paramMaxLevel, maxLevel), 
                    new Parameter(instance._paramIsTutorial, isTutorial ? 1 : 0),
					new Parameter(instance._paramMissionName, mission));
			}
        }

        //Log an analytics event with the arguments received.
        public static void GA_enterDLC(int level, int maxLevel, bool isTutorial, string mission)
        {
            Debug.Log("GA_enterDLC");

			if (instance) {

				FirebaseAnalytics.LogEvent(instance._eventDLC, 
                    new Parameter(FirebaseAnalytics.ParameterLevel, level),
					new Parameter(instance._paramMaxLevel, maxLevel), 
                    new Parameter(instance._paramIsTutorial, isTutorial ? 1 : 0),
					new Parameter(instance._paramMissionName, mission));
			}
        }

        //Log an analytics event with the arguments received.
        public static void GA_moneyPurchase(int level, int maxLevel, double cost, int package)
        {
            Debug.Log("GA_moneyPurchase");

            if (instance)
            {
                // package is an int, so the Package parameter carries the package number the
                // caller passes.
                FirebaseAnalytics.LogEvent(instance._eventStoreBuy, 
                    new Parameter(FirebaseAnalytics.ParameterLevel, level), 
                    new Parameter(instance._paramMaxLevel, maxLevel), 
                    new Parameter(instance._paramCost, cost), 
                    new Parameter(instance._paramPackage, package));
            }
        }

        //Log an analytics event with the arguments received.
        public static void GA_transaction(int maxLevel, double cost, string coin, int package)
        {
			Debug.Log("GA_transaction");

			if (instance) {

				// Uses Firebase's standard purchase event with its value and currency parameters.
				// Because package is an int, the item name parameter holds a number, for example
				// 3, not text.
				FirebaseAnalytics.LogEvent(FirebaseAnalytics.EventEcommercePurchase, 
                    new Parameter(instance._paramMaxLevel, maxLevel), 
                    new Parameter(FirebaseAnalytics.ParameterValue, cost), 
                    new Parameter(FirebaseAnalytics.ParameterCurrency, coin), 
                    new Parameter(FirebaseAnalytics.ParameterItemName, package));
			}
		}

        //Log an analytics event with the arguments received.
        public static void GA_virtualTransaction(int maxLevel, string coin, int package)
        {
			Debug.Log("GA_virtualTransaction");

			if (instance) {

				// Uses the standard virtual-currency spend event, with the currency name and the
				// package number as item name. No amount is sent.
				FirebaseAnalytics.LogEvent(FirebaseAnalytics.EventSpendVirtualCurrency, 
                    new Parameter(instance._paramMaxLevel, maxLevel), 
                    new Parameter(FirebaseAnalytics.ParameterVirtualCurrencyName, coin), 
                    new Parameter(FirebaseAnalytics.ParameterItemName, package));
			}
		}

        //Log an analytics event with the arguments received.
        public static void GA_social(string socialType, int maxLevel)
        {
			Debug.Log("GA_social");

			if (instance) {

				// The social type string is sent as given, with no check against a fixed set.
				FirebaseAnalytics.LogEvent(instance._eventSocial,
                    new Parameter(instance._paramMaxLevel, maxLevel),
					new Parameter(instance._paramSocialType, socialType));
			}
		}

        //Log an analytics event with the arguments received.
        public static void GA_viewAd(int maxLevelOpen, string adLocation)
        {
			Debug.Log("GA_viewAd");

			if (instance) {

				// The ad placement goes into Firebase's standard location parameter, together with
				// the highest open level.
				FirebaseAnalytics.LogEvent(instance._eventAdShow, 
                    new Parameter(instance._paramMaxLevel, maxLevelOpen), 
                    new Parameter(FirebaseAnalytics.ParameterLocation, adLocation));
			}
		}

        //Log an analytics event with the arguments received.
        public static void GA_lifesPurchase(int maxLevelOpen, bool isFree)
        {
			Debug.Log("GA_lifesPurchase");

			if (instance) {

				// isFree becomes 1 for a free life and 0 for a paid one.
				FirebaseAnalytics.LogEvent(instance._eventLifesBuy,
					new Parameter(instance._paramMaxLevel, maxLevelOpen),
					new Parameter(instance._paramIsFree, isFree ? 1 : 0));
			}
		}

        //Log an analytics event with the arguments received.
        public static void GA_tutorial(string tutId, string tutName)
        {
			Debug.Log("GA_tutorial");

			if (instance) {

				// Both tutorial id and name are strings and are sent as given.
				FirebaseAnalytics.LogEvent(instance._eventTutorial, 
                    new Parameter(instance._paramTutorialID, tutId), 
                    new Parameter(instance._paramTutorialName, tutName));
			}
		}

        //Log an analytics event with the arguments received.
        public static void GA_roulette(int maxLevelOpen, int itemWon, bool isFree)
        {
			Debug.Log("GA_roulette");

			if (instance) {

				// The won item's int index goes under itemID. isFree is sent as 1 or 0.
				FirebaseAnalytics.LogEvent(instance._eventRoulette, 
                    new Parameter(instance._paramMaxLevel, maxLevelOpen), 
                    new Parameter(instance._paramItemID, itemWon), 
                    new Parameter(instance._paramIsFree, isFree ? 1 : 0));
			}
		}

        //Log an analytics event with the arguments received.
        public static void GA_SpinSummary(int maxLevelOpen, int betPerLine, bool isFree, int linesBet, int numberWinningLines, string itemWon)
        {
			Debug.Log("GA_SpinSummary");

			if (instance) {

				// itemWon is a string here and goes under the Roulette parameter. The free-spin
				// flag becomes 1 or 0.
				FirebaseAnalytics.LogEvent(instance._eventSpinSummary,
                    new Parameter(instance._paramMaxLevel, maxLevelOpen),
					new Parameter(instance._paramBetPerLine, betPerLine),
					new Parameter(instance._paramIsFreeSpin, isFree ? 1 : 0),
					new Parameter(instance._paramLinesBet, linesBet),
					new Parameter(instance._paramNumberWinningLines, numberWinningLines),
					new Parameter(instance._paramRoulette, itemWon));
			}
		}
        //Log an analytics event with the arguments received.
        public static void GA_orientation(int maxLevelOpen, int orientation)
        {
            Debug.Log("GA_orientation");

            if (instance)
            {

                FirebaseAnalytics.LogEvent(instance._eventRoulette,
                    new Parameter(instance._paramMaxLevel, maxLevelOpen),
                    new Parameter(instance._paramOrientation, orientation));
            }
        }

        //Log an analytics event with the arguments received.
        public static void GA_ItemCollected(int maxLevelOpen, string rewardName, string currencyName, int valueCurrency, int rewardCount)
        {
			Debug.Log("GA_ItemCollected");

			if (instance) {

				// Mixes standard currency name and value parameters with this game's own Reward
				// and rewardCount names in one event.
				FirebaseAnalytics.LogEvent(instance._eventItemCollected,
                    new Parameter(instance._paramMaxLevel, maxLevelOpen),
					new Parameter(instance._paramReward, rewardName), 
                    new Parameter(FirebaseAnalytics.ParameterVirtualCurrencyName, currencyName),
					new Parameter(FirebaseAnalytics.ParameterValue, valueCurrency), 
                    new Parameter(instance._paramRewardCount, rewardCount));
			}
		}

        //Log an analytics event with the arguments received.
        public static void GA_claimCoins(int maxLevelOpen, int coins, int userCoins)
        {
			Debug.Log("GA_claimCoins");

			if (instance) {

				// Both numbers are sent exactly as given, with no check between them. For example,
				// coins 50 and userCoins 250 arrive as Coins 50 and UserCoins 250.
				FirebaseAnalytics.LogEvent(instance._eventClaimCoins, 
                    new Parameter(instance._paramMaxLevel, maxLevelOpen), 
                    new Parameter(instance._paramCoins, coins),
					new Parameter(instance._paramUserCoins, userCoins));
			}
		}

    }
}
