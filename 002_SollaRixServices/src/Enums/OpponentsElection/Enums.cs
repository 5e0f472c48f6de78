using System;

 namespace SollaRix.Services.Enums.OpponentsElection
 {
     /// <summary>
     /// Тип валидной операции подбора противника
     /// </summary>
     public enum OpElectTypes : byte
     {
         /// <summary>
         /// Подбор случайного подходящего под критерии противника
         /// </summary>
         GetRandomOppFromRange = 1,
         /// <summary>
         /// Kept so that UnlockOpponent and GetRevengeOpponent keep codes 3 and 4.
         /// </summary>
         [Obsolete("Устарело")]
         GetRandomOpp=2,
         UnlockOpponent=3,
         GetRevengeOpponent=4
         
     }

     /// <summary>
     /// Unknown is zero, so a response whose result was never set reads as Unknown rather than
     /// Success.
     /// </summary>
     public enum GetRevengeOpponentResponseResult:int
     {
         Unknown=0,
         Success=1,
         PlayerUnderShield=2,
         PlayerIsOnline=3,
         PlayerIsRaided=4

     }
 }
