/*
 * Computes Elo-style rating changes for an attacker from its expected score E = 1/(1 +
 * 10^((defender − attacker)/M1)), rounded to int by Math.Round's half-to-even rule.
 */
using System;

namespace SollaRix.Services.Algorithms.Rating
{
    public static class RatingMath
    {
        public static int AttackingPlayerAchievedRating(int attackingPlayerRating, int defendingPlayerRating, int starsAmount, RatingFactors factors)
        {
            // Gain is K2·(1−E)·stars/3. With equal ratings, K2 = 30 and 3 stars: E = 0.5, so
            // 30·0.5/3·3 = 15.
            return (int)Math.Round(factors.K2 *
                    (1 - 1/(1 + Math.Pow(10, (double)(defendingPlayerRating - attackingPlayerRating)/factors.M1)))/3*
                    starsAmount);
        }

        public static int AttackingPlayerLostRating(int attackingPlayerRating, int defendingPlayerRating, RatingFactors factors)
        {
            // Loss is −K1·E, so equal ratings give −K1/2.
            return (int) Math.Round(factors.K1*
                                    (-1/
                                     (1 + Math.Pow(10, (double) (defendingPlayerRating - attackingPlayerRating)/factors.M1))));
        }
    }
}
