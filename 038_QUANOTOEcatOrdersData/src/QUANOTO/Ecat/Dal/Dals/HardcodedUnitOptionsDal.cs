/*
 * Builds a fixed Conditions object for each of twenty unit options from hardcoded feature-string
 * category and option codes, and exposes them through the IUnitOptionsDal properties. Every
 * property getter hands off to a private builder that allocates a new Conditions holding one
 * Condition. That Condition's FeatureCategories carry one category code, or two for the
 * water-cooled condenser, together with its option codes. Nothing is read from storage and no
 * state is kept between calls, so each read repeats the construction. Outside a subclass,
 * instances come from the static Create method, because the constructor is protected.
 */
using QUANOTO.Ecat.Domain.Interfaces;
using QUANOTO.Ecat.Domain.Objects;
using QUANOTO.FeatureStrings;
using System.Collections.Generic;

namespace QUANOTO.Ecat.Dal.Dals
{
    public class HardcodedUnitOptionsDal : IUnitOptionsDal
    {
        /// <summary>
        /// No getter caches its result, so two reads return distinct Conditions objects, and a
        /// caller that edits one result leaves later reads unchanged.
        /// </summary>
        public Conditions HasOutsideAir { get { return GetHasOutsideAir(); } }
        public Conditions HasReturnAirBypass { get { return GetHasReturnAirBypass(); } }
        public Conditions HasMixedAirBypass { get { return GetHasMixedAirBypass(); } }
        public Conditions HasWaterCooledCondenser { get { return GetHasWaterCooledCondenser(); } }
        public Conditions HasWaterSourceHeatPump { get { return GetHasWaterSourceHeatPump(); } }
        public Conditions HasDxAirHandler { get { return GetHasDxAirHandler(); } }
        public Conditions HasChilledWaterCoil { get { return GetHasChilledWaterCoil(); } }
        public Conditions HasExhaustFan { get { return GetHasExhaustFan(); } }
        public Conditions HasHeatwheel { get { return GetHasHeatwheel(); } }
        public Conditions HasHotWaterPreheat { get { return GetHasHotWaterPreheat(); } }
        public Conditions HasElectricPreheat { get { return GetHasElectricPreheat(); } }
        public Conditions HasSteamPreheat { get { return GetHasSteamPreheat(); } }
        public Conditions HasAirSourceHeatPump { get { return GetHasAirSourceHeatPump(); } }
        public Conditions HasGasHeat { get { return GetHasGasHeat(); } }
        public Conditions HasElectricHeat { get { return GetHasElectricHeat(); } }
        public Conditions HasSteamHeat { get { return GetHasSteamHeat(); } }
        public Conditions HasHotWaterHeat { get { return GetHasHotWaterHeat(); } }
        public Conditions HasModulatingReHeat { get { return GetHasModulatingReHeat(); } }
        public Conditions HasOneHundredPercentReturnAir { get { return GetHasOneHundredPercentReturnAir(); } }
        public Conditions HasReturnFan { get { return GetHasReturnFan(); } }

        /// <summary>
        /// Protected, so code outside the class hierarchy goes through Create; there is nothing to
        /// initialise, because every property is computed on demand.
        /// </summary>
        protected HardcodedUnitOptionsDal()
        {
        }

        /// <summary>
        /// Builds category 1A with option 5, the same category and code that
        /// GetHasOneHundredPercentReturnAir builds, so both properties yield equal conditions;
        /// editing one builder does not change the other.
        /// </summary>
        private Conditions GetHasOutsideAir()
        {
            // Here the category is created empty and its options are added one by one; the
            // builders from GetHasExhaustFan onward instead use the overload that takes the option
            // list at creation.
            FeatureStringCategory olConditionCategory = FeatureStringCategory.CreateFeatureCategoryForUseInCondition("1A");
            olConditionCategory.Options.Add(FeatureOption.CreateFeatureOptionForUseInCondition("5"));

            // The category is wrapped in a Condition, and that Condition in a Conditions
            // collection; every builder in the class returns this shape.
            Condition condition = new Condition();
            condition.FeatureCategories.Add(olConditionCategory);

            Conditions conditions = new Conditions();
            conditions.Add(condition);

            return conditions;
        }

        /// <summary>
        /// Category A2 with options Q and R. A2 also appears in the mixed-air bypass (P, T),
        /// water-cooled condenser (J, K), water-source heat pump (7), DX air handler (2, 4),
        /// chilled water coil (U, W) and air-source heat pump (6) builders, and no two of these
        /// option sets share a code.
        /// </summary>
        private Conditions GetHasReturnAirBypass()
        {
            FeatureStringCategory olConditionCategory = FeatureStringCategory.CreateFeatureCategoryForUseInCondition("A2");
            olConditionCategory.Options.Add(FeatureOption.CreateFeatureOptionForUseInCondition("Q"));
            olConditionCategory.Options.Add(FeatureOption.CreateFeatureOptionForUseInCondition("R"));

            Condition condition = new Condition();
            condition.FeatureCategories.Add(olConditionCategory);

            Conditions conditions = new Conditions();
            conditions.Add(condition);

            return conditions;
        }

        /// <summary>
        /// A2 options P and T, kept apart from the return-air bypass pair Q and R on the same
        /// category.
        /// </summary>
        private Conditions GetHasMixedAirBypass()
        {
            FeatureStringCategory olConditionCategory = FeatureStringCategory.CreateFeatureCategoryForUseInCondition("A2");
            olConditionCategory.Options.Add(FeatureOption.CreateFeatureOptionForUseInCondition("P"));
            olConditionCategory.Options.Add(FeatureOption.CreateFeatureOptionForUseInCondition("T"));

            Condition condition = new Condition();
            condition.FeatureCategories.Add(olConditionCategory);

            Conditions conditions = new Conditions();
            conditions.Add(condition);

            return conditions;
        }

        /// <summary>
        /// The only builder whose Condition carries two categories: A2 listing J and K, and TYPE
        /// listing RN and RQ.
        /// </summary>
        private Conditions GetHasWaterCooledCondenser()
        {
            FeatureStringCategory olConditionCategory = FeatureStringCategory.CreateFeatureCategoryForUseInCondition("A2");
            olConditionCategory.Options.Add(FeatureOption.CreateFeatureOptionForUseInCondition("J"));
            olConditionCategory.Options.Add(FeatureOption.CreateFeatureOptionForUseInCondition("K"));

            Condition condition = new Condition();
            condition.FeatureCategories.Add(olConditionCategory);

            // The A2 category is already held by condition.FeatureCategories, so reusing the local
            // for the TYPE category loses nothing. Reassigning it before that Add would leave A2
            // out of the condition and add TYPE twice.
            olConditionCategory = FeatureStringCategory.CreateFeatureCategoryForUseInCondition("TYPE");
            olConditionCategory.Options.Add(FeatureOption.CreateFeatureOptionForUseInCondition("RN"));
            olConditionCategory.Options.Add(FeatureOption.CreateFeatureOptionForUseInCondition("RQ"));
            condition.FeatureCategories.Add(olConditionCategory);

            Conditions conditions = new Conditions();
            conditions.Add(condition);

            return conditions;
        }

        /// <summary>
        /// A single option, 7, on category A2; the air-source heat pump builder uses the
        /// neighbouring code 6 on the same category.
        /// </summary>
        private Conditions GetHasWaterSourceHeatPump()
        {
            FeatureStringCategory olConditionCategory = FeatureStringCategory.CreateFeatureCategoryForUseInCondition("A2");
            olConditionCategory.Options.Add(FeatureOption.CreateFeatureOptionForUseInCondition("7"));

            Condition condition = new Condition();
            condition.FeatureCategories.Add(olConditionCategory);

            Conditions conditions = new Conditions();
            conditions.Add(condition);

            return conditions;
        }

        /// <summary>
        /// A2 options 2 and 4; these digits are codes on A2 and belong to a different category from
        /// the B1 digits used by the gas and electric heat builders.
        /// </summary>
        private Conditions GetHasDxAirHandler()
        {
            FeatureStringCategory olConditionCategory = FeatureStringCategory.CreateFeatureCategoryForUseInCondition("A2");
            olConditionCategory.Options.Add(FeatureOption.CreateFeatureOptionForUseInCondition("2"));
            olConditionCategory.Options.Add(FeatureOption.CreateFeatureOptionForUseInCondition("4"));

            Condition condition = new Condition();
            condition.FeatureCategories.Add(olConditionCategory);

            Conditions conditions = new Conditions();
            conditions.Add(condition);

            return conditions;
        }

        /// <summary>
        /// A2 options U and W, distinct from every other A2 option used in this class.
        /// </summary>
        private Conditions GetHasChilledWaterCoil()
        {
            FeatureStringCategory olConditionCategory = FeatureStringCategory.CreateFeatureCategoryForUseInCondition("A2");
            olConditionCategory.Options.Add(FeatureOption.CreateFeatureOptionForUseInCondition("U"));
            olConditionCategory.Options.Add(FeatureOption.CreateFeatureOptionForUseInCondition("W"));

            Condition condition = new Condition();
            condition.FeatureCategories.Add(olConditionCategory);

            Conditions conditions = new Conditions();
            conditions.Add(condition);

            return conditions;
        }

        /// <summary>
        /// Collects the options in a list first and hands them to the list-taking
        /// CreateFeatureCategoryForUseInCondition overload, the pattern that every builder below
        /// follows.
        /// </summary>
        private Conditions GetHasExhaustFan()
        {
            // Twenty-two codes on category 1A. The heatwheel list is a subset of this one, which
            // adds B, D, E, P, X and Y, so an edit meant for both options must be made in both
            // lists.
            List<FeatureOption> options = new List<FeatureOption>
            {
                FeatureOption.CreateFeatureOptionForUseInCondition("B"),
                FeatureOption.CreateFeatureOptionForUseInCondition("D"),
                FeatureOption.CreateFeatureOptionForUseInCondition("E"),
                FeatureOption.CreateFeatureOptionForUseInCondition("F"),
                FeatureOption.CreateFeatureOptionForUseInCondition("G"),
                FeatureOption.CreateFeatureOptionForUseInCondition("H"),
                FeatureOption.CreateFeatureOptionForUseInCondition("J"),
                FeatureOption.CreateFeatureOptionForUseInCondition("P"),
                FeatureOption.CreateFeatureOptionForUseInCondition("Q"),
                FeatureOption.CreateFeatureOptionForUseInCondition("R"),
                FeatureOption.CreateFeatureOptionForUseInCondition("S"),
                FeatureOption.CreateFeatureOptionForUseInCondition("T"),
                FeatureOption.CreateFeatureOptionForUseInCondition("U"),
                FeatureOption.CreateFeatureOptionForUseInCondition("V"),
                FeatureOption.CreateFeatureOptionForUseInCondition("W"),
                FeatureOption.CreateFeatureOptionForUseInCondition("X"),
                FeatureOption.CreateFeatureOptionForUseInCondition("Y"),
                FeatureOption.CreateFeatureOptionForUseInCondition("Z"),
                FeatureOption.CreateFeatureOptionForUseInCondition("1"),
                FeatureOption.CreateFeatureOptionForUseInCondition("2"),
                FeatureOption.CreateFeatureOptionForUseInCondition("3"),
                FeatureOption.CreateFeatureOptionForUseInCondition("4")
            };

            // Category 1A also backs the outside-air, 100% return-air and return-fan builders,
            // whose codes 5 and C do not appear in this list.
            FeatureStringCategory olConditionCategory = FeatureStringCategory.CreateFeatureCategoryForUseInCondition("1A", options);

            Condition condition = new Condition();
            condition.FeatureCategories.Add(olConditionCategory);

            Conditions conditions = new Conditions();
            conditions.Add(condition);

            return conditions;
        }

        /// <summary>
        /// Sixteen 1A codes, each also present in the exhaust-fan list and in the same order, with
        /// B, D, E, P, X and Y left out.
        /// </summary>
        private Conditions GetHasHeatwheel()
        {
            List<FeatureOption> options = new List<FeatureOption>
            {
                FeatureOption.CreateFeatureOptionForUseInCondition("F"),
                FeatureOption.CreateFeatureOptionForUseInCondition("G"),
                FeatureOption.CreateFeatureOptionForUseInCondition("H"),
                FeatureOption.CreateFeatureOptionForUseInCondition("J"),
                FeatureOption.CreateFeatureOptionForUseInCondition("Q"),
                FeatureOption.CreateFeatureOptionForUseInCondition("R"),
                FeatureOption.CreateFeatureOptionForUseInCondition("S"),
                FeatureOption.CreateFeatureOptionForUseInCondition("T"),
                FeatureOption.CreateFeatureOptionForUseInCondition("U"),
                FeatureOption.CreateFeatureOptionForUseInCondition("V"),
                FeatureOption.CreateFeatureOptionForUseInCondition("W"),
                FeatureOption.CreateFeatureOptionForUseInCondition("Z"),
                FeatureOption.CreateFeatureOptionForUseInCondition("1"),
                FeatureOption.CreateFeatureOptionForUseInCondition("2"),
                FeatureOption.CreateFeatureOptionForUseInCondition("3"),
                FeatureOption.CreateFeatureOptionForUseInCondition("4")
            };

            FeatureStringCategory olConditionCategory = FeatureStringCategory.CreateFeatureCategoryForUseInCondition("1A", options);

            Condition condition = new Condition();
            condition.FeatureCategories.Add(olConditionCategory);

            Conditions conditions = new Conditions();
            conditions.Add(condition);

            return conditions;
        }

        /// <summary>
        /// Category 14A is shared by the three preheat builders, which split its codes without
        /// overlap: A and B for steam, C and D for hot water, and E for electric.
        /// </summary>
        private Conditions GetHasHotWaterPreheat()
        {
            List<FeatureOption> options = new List<FeatureOption>
            {
                FeatureOption.CreateFeatureOptionForUseInCondition("C"),
                FeatureOption.CreateFeatureOptionForUseInCondition("D")
            };

            FeatureStringCategory olConditionCategory = FeatureStringCategory.CreateFeatureCategoryForUseInCondition("14A", options);

            Condition condition = new Condition();
            condition.FeatureCategories.Add(olConditionCategory);

            Conditions conditions = new Conditions();
            conditions.Add(condition);

            return conditions;
        }

        /// <summary>
        /// Code E alone on 14A, disjoint from the hot-water and steam preheat codes.
        /// </summary>
        private Conditions GetHasElectricPreheat()
        {
            List<FeatureOption> options = new List<FeatureOption>
            {
                FeatureOption.CreateFeatureOptionForUseInCondition("E")
            };

            FeatureStringCategory olConditionCategory = FeatureStringCategory.CreateFeatureCategoryForUseInCondition("14A", options);

            Condition condition = new Condition();
            condition.FeatureCategories.Add(olConditionCategory);

            Conditions conditions = new Conditions();
            conditions.Add(condition);

            return conditions;
        }

        private Conditions GetHasSteamPreheat()
        {
            List<FeatureOption> options = new List<FeatureOption>
            {
                FeatureOption.CreateFeatureOptionForUseInCondition("A"),
                FeatureOption.CreateFeatureOptionForUseInCondition("B")
            };

            FeatureStringCategory olConditionCategory = FeatureStringCategory.CreateFeatureCategoryForUseInCondition("14A", options);

            Condition condition = new Condition();
            condition.FeatureCategories.Add(olConditionCategory);

            Conditions conditions = new Conditions();
            conditions.Add(condition);

            return conditions;
        }

        /// <summary>
        /// Code 6 on category A2. Unlike the other A2 builders, this one passes a list to the
        /// overload rather than adding options one by one.
        /// </summary>
        private Conditions GetHasAirSourceHeatPump()
        {
            List<FeatureOption> options = new List<FeatureOption>
            {
                FeatureOption.CreateFeatureOptionForUseInCondition("6")
            };

            FeatureStringCategory olConditionCategory = FeatureStringCategory.CreateFeatureCategoryForUseInCondition("A2", options);

            Condition condition = new Condition();
            condition.FeatureCategories.Add(olConditionCategory);

            Conditions conditions = new Conditions();
            conditions.Add(condition);

            return conditions;
        }

        /// <summary>
        /// Category B1 is split among the four heat builders: gas takes the eight codes 2 through
        /// 9, electric takes 1, steam takes C and D, and hot water takes F and D.
        /// </summary>
        private Conditions GetHasGasHeat()
        {
            List<FeatureOption> options = new List<FeatureOption>
            {
                FeatureOption.CreateFeatureOptionForUseInCondition("2"),
                FeatureOption.CreateFeatureOptionForUseInCondition("3"),
                FeatureOption.CreateFeatureOptionForUseInCondition("4"),
                FeatureOption.CreateFeatureOptionForUseInCondition("5"),
                FeatureOption.CreateFeatureOptionForUseInCondition("6"),
                FeatureOption.CreateFeatureOptionForUseInCondition("7"),
                FeatureOption.CreateFeatureOptionForUseInCondition("8"),
                FeatureOption.CreateFeatureOptionForUseInCondition("9")
            };

            FeatureStringCategory olConditionCategory = FeatureStringCategory.CreateFeatureCategoryForUseInCondition("B1", options);

            Condition condition = new Condition();
            condition.FeatureCategories.Add(olConditionCategory);

            Conditions conditions = new Conditions();
            conditions.Add(condition);

            return conditions;
        }

        /// <summary>
        /// Code 1 on B1 lies just below the gas range of 2 to 9, so the electric and gas option
        /// sets never share a code.
        /// </summary>
        private Conditions GetHasElectricHeat()
        {
            List<FeatureOption> options = new List<FeatureOption>
            {
                FeatureOption.CreateFeatureOptionForUseInCondition("1")
            };

            FeatureStringCategory olConditionCategory = FeatureStringCategory.CreateFeatureCategoryForUseInCondition("B1", options);

            Condition condition = new Condition();
            condition.FeatureCategories.Add(olConditionCategory);

            Conditions conditions = new Conditions();
            conditions.Add(condition);

            return conditions;
        }

        /// <summary>
        /// Steam and hot-water heat both list D on B1, so a feature value of D appears in both of
        /// those conditions.
        /// </summary>
        private Conditions GetHasSteamHeat()
        {
            List<FeatureOption> options = new List<FeatureOption>
            {
                FeatureOption.CreateFeatureOptionForUseInCondition("C"),
                FeatureOption.CreateFeatureOptionForUseInCondition("D")
            };

            FeatureStringCategory olConditionCategory = FeatureStringCategory.CreateFeatureCategoryForUseInCondition("B1", options);

            Condition condition = new Condition();
            condition.FeatureCategories.Add(olConditionCategory);

            Conditions conditions = new Conditions();
            conditions.Add(condition);

            return conditions;
        }

        /// <summary>
        /// F and D on B1; D is shared with the steam-heat builder, while F appears in no other B1
        /// list.
        /// </summary>
        private Conditions GetHasHotWaterHeat()
        {
            List<FeatureOption> options = new List<FeatureOption>
            {
                FeatureOption.CreateFeatureOptionForUseInCondition("F"),
                FeatureOption.CreateFeatureOptionForUseInCondition("D")
            };

            FeatureStringCategory olConditionCategory = FeatureStringCategory.CreateFeatureCategoryForUseInCondition("B1", options);

            Condition condition = new Condition();
            condition.FeatureCategories.Add(olConditionCategory);

            Conditions conditions = new Conditions();
            conditions.Add(condition);

            return conditions;
        }

        /// <summary>
        /// Category 8 appears only in this builder, with codes D, H and J.
        /// </summary>
        private Conditions GetHasModulatingReHeat()
        {
            List<FeatureOption> options = new List<FeatureOption>
            {
                FeatureOption.CreateFeatureOptionForUseInCondition("D"),
                FeatureOption.CreateFeatureOptionForUseInCondition("H"),
                FeatureOption.CreateFeatureOptionForUseInCondition("J")
            };

            FeatureStringCategory olConditionCategory = FeatureStringCategory.CreateFeatureCategoryForUseInCondition("8", options);

            Condition condition = new Condition();
            condition.FeatureCategories.Add(olConditionCategory);

            Conditions conditions = new Conditions();
            conditions.Add(condition);

            return conditions;
        }

        /// <summary>
        /// Same category 1A and code 5 as GetHasOutsideAir, built here through the list overload
        /// instead of Options.Add.
        /// </summary>
        private Conditions GetHasOneHundredPercentReturnAir()
        {
            List<FeatureOption> options = new List<FeatureOption>
            {
                FeatureOption.CreateFeatureOptionForUseInCondition("5")
            };

            FeatureStringCategory olConditionCategory = FeatureStringCategory.CreateFeatureCategoryForUseInCondition("1A", options);

            Condition condition = new Condition();
            condition.FeatureCategories.Add(olConditionCategory);

            Conditions conditions = new Conditions();
            conditions.Add(condition);

            return conditions;
        }

        /// <summary>
        /// Code C on 1A, which is in neither the exhaust-fan list nor the heatwheel list.
        /// </summary>
        private Conditions GetHasReturnFan()
        {
            List<FeatureOption> options = new List<FeatureOption>
            {
                FeatureOption.CreateFeatureOptionForUseInCondition("C")
            };

            FeatureStringCategory olConditionCategory = FeatureStringCategory.CreateFeatureCategoryForUseInCondition("1A", options);

            Condition condition = new Condition();
            condition.FeatureCategories.Add(olConditionCategory);

            Conditions conditions = new Conditions();
            conditions.Add(condition);

            return conditions;
        }

        /// <summary>
        /// The only public way to obtain an instance. Each call returns a new object, but since
        /// instances hold no state, any two behave the same.
        /// </summary>
        public static HardcodedUnitOptionsDal Create()
        {
            return new HardcodedUnitOptionsDal();
        }
    }
}
