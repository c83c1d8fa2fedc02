/*
 * Builds a GameInfoData snapshot of the game's progress. GamedataJunction returns fixed sample
 * values. GamedataJunctionFunction overrides that method to read the saved game data in
 * UserDataSet.Save and to fill in mission details through MissionJunctionFunction. Callers go
 * through the virtual GetGameInfoData, so either class can be supplied.
 */
namespace FunctionSets
{
    /// <summary>
    /// ゲームデータ[GameData]アクセス機能
    /// </summary>
    public class GameInfoData
    {
        public int chapter;
        public StatusValueData gold;
        public StatusValueData magic;
        public StatusValueData sp;
        public MissionsData mission;

        /// <summary>
        /// gold, magic and sp are created here so that object initializers can set their members in
        /// place; mission stays null until a mission is present.
        /// </summary>
        public GameInfoData()
        {
            this.chapter = 0;
            this.gold = new StatusValueData();
            this.magic = new StatusValueData();
            this.sp = new StatusValueData();
            this.mission = null;
        }
    }

    /// <summary>
    /// ゲームデータ操作
    /// </summary>
    public class GamedataJunction : FunctionSetBase
    {
        public GamedataJunction() { }

        /// <summary>
        /// ゲームデータ
        /// </summary>
        public virtual GameInfoData GetGameInfoData()
        {
            // The nested gold, magic and sp initializers set now and max on the instances the
            // constructor made; they do not create new ones.
            return new GameInfoData()
            {
                chapter = 1,
                gold =
                    {
                        now = 123456,
                        max = 999999
                    },
                magic =
                    {
                        now = 123456,
                        max = 999999
                    },
                sp =
                    {
                        now = 45,
                        max = 100
                    }
            };

        }
    }


    /// <summary>
    /// ゲームデータ操作
    /// </summary>
    public class GamedataJunctionFunction : GamedataJunction
    {
        public GamedataJunctionFunction() : base() { }


        public override GameInfoData GetGameInfoData()
        {
            DataSet.GameData work = UserDataSet.Save.gameData;

            // Only chapter and mission are taken from the save; gold, magic and sp keep the values
            // the constructor gave them.
            GameInfoData res = new GameInfoData()
            {
                chapter = work.chapter
            };

            if (!string.IsNullOrEmpty(work.mission))
            {
                res.mission = new MissionsData();

                MissionJunctionFunction sub = new MissionJunctionFunction();
                sub.GetData(res.mission, work.missionData, false);
            }

            return res;
        }
    }
}
