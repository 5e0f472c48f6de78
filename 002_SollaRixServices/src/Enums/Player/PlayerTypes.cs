 namespace SollaRix.Services.Enums.Player
 {

     /// <summary>
     /// Тип игрока в процессе рейда
     /// </summary>
     public enum PlayerTypes:int
     {
         /// <summary>
         /// Starts at 1, so a zero value matches no player type.
         /// </summary>
         Human=1,
         Pc=2
     }
 }
