/*
 * Drives the game's battle code end to end under xUnit: each test builds the objects the battle
 * looks up (World), hires units, starts a battle from an event, then advances frames through Host
 * and acts through the battle UI's buttons and simulated taps before asserting on the singletons'
 * state. Setup and Start lead the battle up to its first player turn. Wait, Face and Tap play the
 * player's part. Hit, Sure and Kill apply damage directly. World must run before Hire and before
 * any battle starts, because both read the army, the libraries and the board it creates. The
 * static control flags GameConfig.simulateControl and ControllersManager.hasController are shared
 * by all tests, so the constructor and Dispose put them back in a known state.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using Xunit;

/// <summary>Jobs 28 and 31-37 (battle: setup, turns, actions, buffs, damage, enemy turns, victory
/// and defeat), on the touch controls the default build has.</summary>
public class BattleTests : GameTest
{
	/// <summary>
	/// xUnit makes a new instance for every test, so touch control is set again before each one.
	/// Tap depends on touch, where a first tap marks a tile and a second acts on it.
	/// </summary>
	public BattleTests() {
		GameConfig.simulateControl = GameConfig.Simulate.Touch;
	}

	/// <summary>
	/// Tap sets hasController and clears it itself, but a test that throws between the two would
	/// leave it on; clearing it here keeps the static flag from reaching the next test.
	/// </summary>
	public override void Dispose() {
		ControllersManager.hasController = false;
		base.Dispose();
	}

	// ---------------------------------------------------------------------------------------
	// Job 31: battle setup

	[Fact]
	public void Job31_Battle_setup_puts_the_living_army_and_the_enemy_group_on_their_spawns() {
		World();
		Hire(BattleConfig.UnitType.Hero, BattleConfig.UnitType.Paladin, BattleConfig.UnitType.Archer);
		// The archer is hired and then left with zero life, so the assertion below expects only
		// the hero and the paladin in the player group: setup takes only living army units.
		Army.GetInstance().getUnit(BattleConfig.UnitType.Archer).lifeCurrent = 0;

		BattleParams p = Setup(Bandits());

		// Comparing arrays checks the order of the player group as well as its members.
		Assert.Equal(new[] { BattleConfig.UnitType.Hero, BattleConfig.UnitType.Paladin }, p.playerGroup.ConvertAll(u => u.type).ToArray());
		Assert.Equal(p.playerGroup.Count + p.enemyGroup.Count, p.listUnits.Count);
		Assert.True(p.playerTeam.isEnemy(p.enemyGroup[0].team));
		Assert.Contains(p.enemyGroup[0].team, ((BattleVictoryFight)p.victory).teams);
		List<Vector3> taken = new List<Vector3>();
		int xp = 0;
		// Every unit must stand on a spawn tile of its own team and group, on a laid board tile,
		// and no two units on the same tile. The XP of units whose team has no control is summed
		// and must equal the battle's XP total.
		foreach (Unit unit in p.listUnits) {
			HexaBattleUnit c = unit.getCharacter();
			Assert.Equal(unit.team, c.team);
			List<Vector3> spawn = new List<Vector3>();
			foreach (HexaSpawn s in Singleton<BattleData>.Instance.getSpawns(c.team.name, c.group)) spawn.AddRange(s.spawnTiles);
			Assert.Contains(c.tileCoord, spawn);
			Assert.NotNull(Singleton<BattleLibrary>.Instance.getHexaSprite(c.tileCoord));
			Assert.DoesNotContain(c.tileCoord, taken);
			taken.Add(c.tileCoord);
			if (!c.team.hasControl) xp += unit.setup.nbXPGive;
		}
		Assert.True(xp > 0);
		Assert.Equal(xp, Singleton<UnitsManager>.Instance.XPBattle);

		// The first turn begins only after frames run; the player team plays first and the turn
		// count starts at 1.
		Assert.True(Host.RunUntil(() => Singleton<TurnManager>.Instance.currentTurn != null && Singleton<BattleState>.Instance.currentState == BattleState.State.UnitFocusMove, 5f));
		Assert.Same(p.playerTeam, Singleton<TurnManager>.Instance.currentTurn);
		Assert.Equal(1, Singleton<TurnManager>.Instance.nbTurn);
		NoExceptions();
	}

	[Fact]
	public void Battle_setup_in_an_ambush_the_enemy_plays_first_and_an_interior_is_an_inside_map() {
		World();
		Hire(BattleConfig.UnitType.Hero);
		EventFightBandits evt = Bandits();
		// An interior tileset and an ambush change both the map and the turn order.
		evt.battleTileset = TilesetLibrary.TILESET.INTERIOR;
		evt.battleAmbush = true;

		BattleParams p = Setup(evt);

		// An inside map has its corner cell out of the map and needs no field of view.
		Assert.True(p.map.isInside);
		Assert.Equal(BattleMap.TypeTileMap.OutOfMap, p.map.map[0, 0]);
		Assert.False(Singleton<Battle>.Instance.needFOV());
		// In an ambush the order starts at team index 1, the enemy. About a second later the enemy
		// holds the turn while the count is still 0, and the count reaches 1 only when the turn
		// comes back to the player.
		Assert.Equal(1, Singleton<TurnManager>.Instance.teamOrder);
		Host.Run(1.1f);
		Assert.Same(p.enemyGroup[0].team, Singleton<TurnManager>.Instance.currentTurn);
		Assert.Equal(0, Singleton<TurnManager>.Instance.nbTurn);
		Assert.True(Host.RunUntil(() => Singleton<TurnManager>.Instance.currentTurn == p.playerTeam, 20f));
		Assert.Equal(1, Singleton<TurnManager>.Instance.nbTurn);
		NoExceptions();
	}

	[Fact]
	public void Battle_difficulty_picks_the_enemy_group_size() {
		World();
		Hire(BattleConfig.UnitType.Hero);
		EventFightBandits evt = Bandits();

		// initBattle is called directly, without entering the battle, and a fresh
		// UnitGroupCastleFloor2 is set before each call. Normal expects 3 enemies with one archer;
		// Hard expects 4 with two archers.
		Player.GetInstance().currentDifficulty = GameConfig.Difficulty.Normal;
		evt.battleUnitGroup = new UnitGroupCastleFloor2();
		List<Unit> normal = Singleton<BattleConfig>.Instance.initBattle(evt).enemyGroup;
		Assert.Equal(3, normal.Count);
		Assert.Single(normal.FindAll(u => u.type == BattleConfig.UnitType.EnemyArcher));

		Player.GetInstance().currentDifficulty = GameConfig.Difficulty.Hard;
		evt.battleUnitGroup = new UnitGroupCastleFloor2();
		List<Unit> hard = Singleton<BattleConfig>.Instance.initBattle(evt).enemyGroup;
		Assert.Equal(4, hard.Count);
		Assert.Equal(2, hard.FindAll(u => u.type == BattleConfig.UnitType.EnemyArcher).Count);
	}

	// ---------------------------------------------------------------------------------------
	// Job 32: turns

	[Fact]
	public void Job32_Turns_pass_from_the_army_to_the_enemy_and_back() {
		World();
		Hire(BattleConfig.UnitType.Hero, BattleConfig.UnitType.Paladin);
		BattleParams p = Start(Bandits());
		// The exhaustion is read before any turn passes, so the check below can show that handing
		// the turn to the enemy lowers it.
		float exhaust = WorldTime.GetInstance().percentExhaust;
		HexaBattleUnit first = Singleton<UnitsManager>.Instance.activeUnit;
		Assert.Same(p.playerTeam, first.team);

		// Wait ends the active unit's turn: focus moves to the second unit and the first is marked
		// alreadyPlay. The second Wait ends the last player unit, and the turn goes to the enemy.
		Wait();
		HexaBattleUnit second = Singleton<UnitsManager>.Instance.activeUnit;
		Assert.NotSame(first, second);
		Assert.True(first.alreadyPlay);
		Wait();

		Assert.True(Host.RunUntil(() => Singleton<TurnManager>.Instance.currentTurn != p.playerTeam, 2f));
		Assert.True(WorldTime.GetInstance().percentExhaust < exhaust);
		Assert.True(Host.RunUntil(() => Singleton<TurnManager>.Instance.currentTurn == p.playerTeam
			&& Singleton<BattleState>.Instance.currentState == BattleState.State.UnitFocusMove, 30f));
		// Once the turn is back with the player the count is 2, and the first unit's alreadyPlay
		// flag and action points are reset.
		Assert.Equal(2, Singleton<TurnManager>.Instance.nbTurn);
		Assert.False(first.alreadyPlay);
		Assert.Equal(first.battlePAMax, first.battlePACurrent);
		NoExceptions();
	}

	[Fact]
	public void Turns_a_stunned_unit_loses_its_turn_and_the_stun_wears_off() {
		World();
		Hire(BattleConfig.UnitType.Hero, BattleConfig.UnitType.Paladin);
		BattleParams p = Setup(Bandits());
		HexaBattleUnit hero = Char(p, BattleConfig.UnitType.Hero);
		// The stun is added after setup but before the first unit is focused, so the hero is
		// skipped and the paladin becomes the active unit.
		Singleton<BuffManager>.Instance.addBuff(hero, new BuffStun(hero));
		Assert.True(Host.RunUntil(() => Singleton<BattleState>.Instance.currentState == BattleState.State.UnitFocusMove, 5f));

		Assert.Same(Char(p, BattleConfig.UnitType.Paladin), Singleton<UnitsManager>.Instance.activeUnit);
		Assert.False(hero.canPlay());
		Wait();
		// By the second player turn the stun is expected to be gone and the hero able to play
		// again.
		Assert.True(Host.RunUntil(() => Singleton<TurnManager>.Instance.nbTurn == 2
			&& Singleton<BattleState>.Instance.currentState == BattleState.State.UnitFocusMove, 30f));
		Assert.Null(Singleton<BuffManager>.Instance.getBuff(hero, typeof(BuffStun)));
		Assert.True(hero.canPlay());
		NoExceptions();
	}

	// ---------------------------------------------------------------------------------------
	// Job 33: unit actions

	[Fact]
	public void Job33_Unit_actions_move_then_attack_an_adjacent_enemy() {
		World();
		Hire(BattleConfig.UnitType.Hero);
		BattleParams p = Setup(Bandits());
		HexaBattleUnit hero = Char(p, BattleConfig.UnitType.Hero);
		HexaBattleUnit enemy = p.enemyGroup[0].getCharacter();
		// near is a free tile beside the enemy. The hero is teleported beside near but not next to
		// the enemy, so one step brings him into reach. Accuracy 100 and dodge 0 are set for the
		// attack that follows.
		Vector3 near = Beside(enemy.tileCoord);
		hero.teleport(Beside(near, enemy.tileCoord));
		Singleton<UnitsManager>.Instance.updateFOV(true); // as a teleport skill does after moving a unit
		hero.accuracy = 100;
		enemy.dodge = 0;
		Assert.True(Host.RunUntil(() => Singleton<BattleState>.Instance.currentState == BattleState.State.UnitFocusMove, 5f));

		// Each action costs one point: after the move the hero has max - 1 points, and after the
		// attack max - 2.
		Tap(near);
		Host.Run(2f);
		Assert.Equal(near, hero.tileCoord);
		Assert.Equal(hero.battlePAMax - 1, hero.battlePACurrent);

		int life = enemy.lifeCurrent;
		Tap(enemy.tileCoord);
		Host.Run(3f);
		Assert.True(enemy.lifeCurrent < life);
		Assert.Equal(hero.battlePAMax - 2, hero.battlePACurrent);
		NoExceptions();
	}

	[Fact]
	public void Job33_Unit_actions_the_hero_skill_swaps_places_with_an_ally() {
		World();
		Hire(BattleConfig.UnitType.Hero, BattleConfig.UnitType.Paladin);
		BattleParams p = Start(Bandits());
		HexaBattleUnit hero = Char(p, BattleConfig.UnitType.Hero), paladin = Char(p, BattleConfig.UnitType.Paladin);
		Assert.Same(hero, Singleton<UnitsManager>.Instance.activeUnit);
		Vector3 heroTile = hero.tileCoord, paladinTile = paladin.tileCoord;

		BtnSkill button = UnitySingletonPersistent<BattleUI>.Instance.uiAction.btnSkills[0];
		Assert.Same(hero.skills[0], button.skill);
		// With a mouse, a pointer that passes over the button and leaves at once opens no description.
		GameConfig.simulateControl = GameConfig.Simulate.MouseKeyBoard;
		button.gameObject.AddComponent<UISprite>();
		// The description window starts at scale zero, so a scale still at zero half a second
		// later shows it never opened.
		button.windowDescription.transform.localScale = Vector3.zero;
		button.SendMessage("OnHover", true);
		button.SendMessage("OnHover", false);
		Host.Run(0.5f);
		Assert.Equal(Vector3.zero, button.windowDescription.transform.localScale);
		// Touch is restored before the skill is used, since Tap below relies on the two-tap touch
		// behaviour.
		GameConfig.simulateControl = GameConfig.Simulate.Touch;
		// Clicking the skill button enters UnitSkillSelected; a tap on the paladin's tile then
		// targets him and the two units swap tiles.
		button.OnClicked();
		Assert.Equal(BattleState.State.UnitSkillSelected, Singleton<BattleState>.Instance.currentState);
		Tap(paladinTile);
		Host.Run(1f);

		Assert.Equal(paladinTile, hero.tileCoord);
		Assert.Equal(heroTile, paladin.tileCoord);
		// The skill's action point cost is taken, checkUse then refuses a second use, and the
		// state returns to UnitFocusMove.
		Assert.Equal(hero.battlePAMax - hero.skills[0].nbPACost, hero.battlePACurrent);
		Assert.False(hero.skills[0].checkUse());
		Assert.Equal(BattleState.State.UnitFocusMove, Singleton<BattleState>.Instance.currentState);
		NoExceptions();
	}

	[Fact]
	public void Job33_Unit_actions_guard_puts_the_unit_on_guard_and_ends_its_turn() {
		World();
		Hire(BattleConfig.UnitType.Hero, BattleConfig.UnitType.Paladin);
		BattleParams p = Start(Bandits());
		HexaBattleUnit hero = Char(p, BattleConfig.UnitType.Hero);
		BtnSkill guard = UnitySingletonPersistent<BattleUI>.Instance.uiAction.btnSkillDefensive;
		Assert.Same(hero.skillGuard, guard.skill);

		// The guard takes two clicks: its button first, then the use button of the shared skill
		// and item description.
		guard.OnClicked();
		UnitySingletonPersistent<BattleUI>.Instance.descriptionSkillItem.btnUse.OnClicked();
		Host.Run(1f);

		Assert.True(Singleton<BuffManager>.Instance.isGuard(hero));
		// Guard spends every action point and leaves the unit in ChooseDirection; Face ends its
		// turn and focus moves to the paladin.
		Assert.Equal(0, hero.battlePACurrent);
		Assert.Equal(BattleState.State.ChooseDirection, Singleton<BattleState>.Instance.currentState);
		Face();
		Assert.True(hero.alreadyPlay);
		Assert.Same(Char(p, BattleConfig.UnitType.Paladin), Singleton<UnitsManager>.Instance.activeUnit);
		NoExceptions();
	}

	[Fact]
	public void Job33_Unit_actions_a_heal_potion_from_the_bag_heals_the_unit() {
		World();
		Hire(BattleConfig.UnitType.Hero);
		// Two potions go into the bag, so after using one the quantity is expected to be 1.
		Bag.GetInventory().add(ItemLibrary.get(ItemLibrary.ITEM.POTION_HEAL, 2));
		BattleParams p = Setup(Bandits());
		HexaBattleUnit hero = Char(p, BattleConfig.UnitType.Hero);
		// Life is set to 1 so the heal is visible.
		hero.lifeCurrent = 1;
		Assert.True(Host.RunUntil(() => Singleton<BattleState>.Instance.currentState == BattleState.State.UnitFocusMove, 5f));

		BtnBag bag = UnitySingletonPersistent<BattleUI>.Instance.uiAction.btnBag;
		bag.OnClicked();
		Host.Run(0.3f);
		Assert.True(bag.isDisplay);
		bag.btnItems.Find(b => b.itemID == ItemLibrary.ITEM.POTION_HEAL).OnClicked();
		UnitySingletonPersistent<BattleUI>.Instance.descriptionSkillItem.btnUse.OnClicked();
		Host.Run(1f);

		// The heal is read from the potion's HEAL effect. The expected life is 1 plus that amount,
		// capped at lifeMax.
		int heal = (int)ItemLibrary.get(ItemLibrary.ITEM.POTION_HEAL, 1).effects.Find(e => e.id == ItemLibrary.ITEM_EFFECT.HEAL).effectValue;
		Assert.Equal(Math.Min(hero.lifeMax, 1 + heal), hero.lifeCurrent);
		Assert.Equal(1, Bag.GetInventory().get(ItemLibrary.ITEM.POTION_HEAL).quantity);
		NoExceptions();
	}

	// ---------------------------------------------------------------------------------------
	// Job 34: buffs

	[Fact]
	public void Job34_Buffs_stack_keep_one_of_a_once_buff_and_expire_at_the_team_turn_end() {
		World();
		Hire(BattleConfig.UnitType.Hero, BattleConfig.UnitType.Paladin);
		BattleParams p = Start(Bandits());
		HexaBattleUnit hero = Char(p, BattleConfig.UnitType.Hero);
		BuffManager buffs = Singleton<BuffManager>.Instance;
		int strength = hero.getStrength();

		// The two potion buffs stack (+2 +2) with a permanent buff (+1, duration -1), for strength
		// + 5.
		buffs.addBuff(hero, new BuffPotionStrength(hero) { strength = 2, duration = 1 });
		buffs.addBuff(hero, new BuffPotionStrength(hero) { strength = 2, duration = 1 });
		buffs.addBuff(hero, new Buff(hero) { strength = 1, duration = -1 });
		Assert.Equal(strength + 5, hero.getStrength());

		// first is added and kept. dropped, with replacedIfOnce false, is refused. replacing then
		// takes first's place. At each step exactly one BuffDazzle is on the hero.
		BuffDazzle first = new BuffDazzle(hero), dropped = new BuffDazzle(hero) { replacedIfOnce = false }, replacing = new BuffDazzle(hero);
		buffs.addBuff(hero, first);
		buffs.addBuff(hero, dropped);
		Assert.Same(first, Assert.Single(hero.buffs.FindAll(b => b is BuffDazzle)));
		buffs.addBuff(hero, replacing);
		Assert.Same(replacing, Assert.Single(hero.buffs.FindAll(b => b is BuffDazzle)));
		Assert.True(buffs.isDazzle(hero));
		// The dazzle also shows as an effect under the unit's buff container, inactive children
		// included.
		Assert.Contains(hero.buffContainer.GetComponentsInChildren<HexaUIUnitBuffFX>(true), fx => fx.currentFX == HexaUIUnitBuffFX.FX.Dazzle);
		buffs.deleteBuff(hero, typeof(BuffDazzle));
		Assert.False(buffs.isDazzle(hero));

		// Two Waits end the player team's turn. The two potion buffs of duration 1 expire at that
		// point, and only the permanent +1 stays.
		Wait();
		Wait();
		Assert.True(Host.RunUntil(() => Singleton<TurnManager>.Instance.currentTurn != p.playerTeam, 2f));
		Assert.Equal(strength + 1, hero.getStrength());
		Assert.DoesNotContain(hero.buffs, b => b is BuffPotionStrength);
		NoExceptions();
	}

	// ---------------------------------------------------------------------------------------
	// Job 35: damage rules

	[Fact]
	public void Job35_Damage_a_hit_takes_armor_first_then_life_and_a_unit_at_zero_dies() {
		World();
		Hire(BattleConfig.UnitType.Hero, BattleConfig.UnitType.Paladin);
		BattleParams p = Start(Bandits());
		HexaBattleUnit hero = Char(p, BattleConfig.UnitType.Hero);
		HexaBattleUnit enemy = p.enemyGroup[0].getCharacter();
		// With one armor point, the first sure hit goes to armor for exactly 1 and leaves life
		// untouched.
		enemy.armorCurrent = 1;
		int life = enemy.lifeCurrent;

		Fight armor = Hit(hero, enemy);
		Assert.Equal(BattleConfig.DamageTarget.Armor, armor.damage.target);
		Assert.Equal(1, armor.damage.nb);
		Assert.Equal(0, enemy.armorCurrent);
		Assert.Equal(life, enemy.lifeCurrent);

		Fight blow = Hit(hero, enemy);
		Assert.Equal(BattleConfig.DamageTarget.Life, blow.damage.target);
		// With no armor left, damage ranges from round(strength × percentMinDamage / 100) to
		// strength, and life drops by the amount rolled.
		Assert.Equal(hero.getStrength(), blow.damage.maxDamage);
		Assert.Equal(Mathf.RoundToInt(hero.getStrength() * BattleConfig.percentMinDamage / 100f), blow.damage.minDamage);
		Assert.InRange(blow.damage.nb, blow.damage.minDamage, blow.damage.maxDamage);
		Assert.Equal(life - blow.damage.nb, enemy.lifeCurrent);

		// A flat 99 that cannot miss, be dodged or be critical kills the enemy. Its tile becomes
		// walkable again and its team has no living character.
		Fight kill = new Fight(hero, enemy) { overrideDamage = true, nbDamageFlat = 99, isMissable = false, isDodgeable = false, canCritical = false };
		kill.calculDamages();
		Singleton<FightManager>.Instance.fight(kill);
		Host.Run(2f);
		Assert.Equal(0, enemy.lifeCurrent);
		Assert.True(enemy.isDead);
		Assert.True(TileUtils.isWalkable(enemy.tileCoord));
		Assert.Null(UnitsManager.getCharactersNotDead(enemy.team));
		NoExceptions();
	}

	[Fact]
	public void Damage_rules_for_allies_dazzle_criticals_and_damage_buffs() {
		World();
		Hire(BattleConfig.UnitType.Hero, BattleConfig.UnitType.Paladin);
		BattleParams p = Start(Bandits());
		HexaBattleUnit hero = Char(p, BattleConfig.UnitType.Hero), paladin = Char(p, BattleConfig.UnitType.Paladin);
		HexaBattleUnit enemy = p.enemyGroup[0].getCharacter();
		BuffManager buffs = Singleton<BuffManager>.Instance;

		// A hit of 10 on an ally is expected to come out as 1.
		Assert.Equal(1, Sure(hero, paladin, 10).calculDamages());
		Fight critical = new Fight(hero, enemy) { isMissable = false, isDodgeable = false, percentCritical = 100 };
		critical.calculDamages();
		Assert.Equal(BattleConfig.DamageType.Critical, critical.damage.type);
		// A forced critical is expected to deal maxDamage + 1.
		Assert.Equal(critical.damage.maxDamage + 1, critical.damage.nb);

		buffs.addBuff(enemy, new Buff(enemy) { increaseDamageTaken = 2 });
		// The damage buffs stack in order: 10 + 2 taken = 12, half of 12 is 6, and taking 20 off 6
		// leaves the expected floor of 1.
		Assert.Equal(12, Sure(hero, enemy, 10).calculDamages());
		buffs.addBuff(enemy, new Buff(enemy) { reduicePercentDamage = 50 });
		Assert.Equal(6, Sure(hero, enemy, 10).calculDamages());
		buffs.addBuff(enemy, new Buff(enemy) { reduiceDamage = 20 });
		Assert.Equal(1, Sure(hero, enemy, 10).calculDamages());

		// Dodge 100 would avoid the hit, yet a stunned target is expected not to dodge, so the
		// blow is not a miss.
		enemy.dodge = 100;
		buffs.addBuff(enemy, new BuffStun(enemy));
		Fight stunned = new Fight(hero, enemy) { isMissable = false, canCritical = false };
		stunned.calculDamages();
		Assert.False(stunned.damage.isMiss());

		// A dazzled attacker is expected to miss with 0 damage, even with no sure-hit flags set.
		buffs.addBuff(hero, new BuffDazzle(hero));
		Fight dazzled = new Fight(hero, enemy);
		Assert.Equal(0, dazzled.calculDamages());
		Assert.Equal(BattleConfig.DamageType.Miss, dazzled.damage.type);
	}

	[Fact]
	public void Damage_knockback_pushes_in_a_line_and_stops_before_a_blocked_tile() {
		World();
		Hire(BattleConfig.UnitType.Hero, BattleConfig.UnitType.Paladin);
		BattleParams p = Start(Bandits());
		HexaBattleUnit enemy = p.enemyGroup[0].getCharacter();
		HexaConfig.direction way;
		// Line(4) gives start plus three free tiles ahead. The enemy goes to start and the paladin
		// fills the second tile ahead (blocked), so a push of 3 stops after one tile, on free.
		Vector3 start = Line(4, out way);
		Vector3 free = TileUtils.getTileDirection(start, way), blocked = TileUtils.getTileDirection(free, way);
		enemy.teleport(start);
		Char(p, BattleConfig.UnitType.Paladin).teleport(blocked);

		KnockBack push = new KnockBack(enemy, way, 3);
		Assert.Single(push.path);
		Assert.Equal(free, push.path[0].position);
		bool ended = false;
		Singleton<FightManager>.Instance.knockBack(push, () => ended = true);
		Host.Run(2f);
		Assert.True(ended);
		Assert.Equal(free, enemy.tileCoord);

		// A push of strength 0 has nothing to move, and the callback is expected before any frame
		// runs.
		KnockBack none = new KnockBack(enemy, TileUtils.getOppositeDirection(way), 0);
		bool endedAtOnce = false;
		Singleton<FightManager>.Instance.knockBack(none, () => endedAtOnce = true);
		Assert.True(endedAtOnce);
		NoExceptions();
	}

	// ---------------------------------------------------------------------------------------
	// Job 36: enemy turns

	[Fact]
	public void Job36_Enemy_turn_the_AI_comes_next_to_the_army_and_attacks() {
		World();
		Hire(BattleConfig.UnitType.Hero);
		BattleParams p = Setup(Bandits());
		HexaBattleUnit hero = Char(p, BattleConfig.UnitType.Hero);
		HexaBattleUnit enemy = p.enemyGroup[0].getCharacter();
		// The outer Beside avoids the hero's tile and its neighbours, so the enemy lands two steps
		// away, as the assertion below checks.
		enemy.teleport(Beside(Beside(hero.tileCoord), hero.tileCoord));
		enemy.accuracy = 100;
		hero.dodge = 0;
		Assert.True(Host.RunUntil(() => Singleton<BattleState>.Instance.currentState == BattleState.State.UnitFocusMove, 5f));
		int life = hero.lifeCurrent;
		Assert.False(TileUtils.tileIsNextTo(enemy.tileCoord, hero.tileCoord));

		// With the hero alone, one Wait ends the player turn; the AI then moves and attacks before
		// the turn returns.
		Wait();
		Assert.True(Host.RunUntil(() => Singleton<TurnManager>.Instance.currentTurn == p.playerTeam
			&& Singleton<BattleState>.Instance.currentState == BattleState.State.UnitFocusMove, 30f));

		Assert.True(TileUtils.tileIsNextTo(enemy.tileCoord, hero.tileCoord));
		Assert.True(hero.lifeCurrent < life);
		NoExceptions();
	}

	[Fact]
	public void AI_target_priority_prefers_a_wounded_unarmored_unit_and_a_backstab() {
		World();
		Hire(BattleConfig.UnitType.Hero, BattleConfig.UnitType.Paladin);
		BattleParams p = Start(Bandits());
		HexaBattleUnit hero = Char(p, BattleConfig.UnitType.Hero), paladin = Char(p, BattleConfig.UnitType.Paladin);
		HexaBattleUnit enemy = p.enemyGroup[0].getCharacter();
		// The enemy is made the active unit so the priorities are computed from its side.
		Singleton<UnitsManager>.Instance.activeUnit = enemy;
		paladin.armorCurrent = 2;
		hero.armorCurrent = 0;
		hero.lifeCurrent = hero.lifeMax - 3;
		// All three targets share one attack node, so the priorities differ only by target and by
		// the backStab flag.
		TileAreaNode away = new TileAreaNode(Beside(hero.tileCoord, enemy.tileCoord));

		IATarget armored = new IATarget { activeUnit = enemy, target = paladin, nodeAttack = away };
		IATarget wounded = new IATarget { activeUnit = enemy, target = hero, nodeAttack = away };
		IATarget backStab = new IATarget { activeUnit = enemy, target = hero, nodeAttack = away, backStab = true };
		armored.calculPriority();
		wounded.calculPriority();
		backStab.calculPriority();

		// 3 and 2 are the hero's missing life and the paladin's armor set above; the expression
		// expects a gap of 70 between the wounded and the armored target.
		Assert.Equal(3 * 10 - 2 * -20, wounded.priority - armored.priority);
		Assert.Equal(100, backStab.priority - wounded.priority);
	}

	// ---------------------------------------------------------------------------------------
	// Job 37: victory, defeat, loot and experience

	[Fact]
	public void Job37_Victory_the_recap_gives_the_battle_XP_to_the_survivors_and_returns_to_the_world() {
		World();
		Hire(BattleConfig.UnitType.Hero, BattleConfig.UnitType.Paladin);
		EventHouse house = House();
		BattleParams p = Start(house);
		Unit hero = Army.GetInstance().getUnit(BattleConfig.UnitType.Hero), paladin = Army.GetInstance().getUnit(BattleConfig.UnitType.Paladin);
		// One XP short of level 2: the battle's XP levels the hero up on his recap card.
		hero.XP = hero.setup.XPs[0].xp - 1;
		// The hero's XP and the battle XP are read before the battle ends, to check their sum
		// after the recap.
		int xp = hero.XP, battleXP = Singleton<UnitsManager>.Instance.XPBattle;
		Assert.Same(hero.getCharacter(), Singleton<UnitsManager>.Instance.activeUnit);
		// The paladin dies with the enemies, so the hero is the one survivor. Life 2 checks that
		// his remaining life carries over to the army.
		Kill(paladin.getCharacter());
		foreach (Unit enemy in p.enemyGroup) Kill(enemy.getCharacter());
		hero.getCharacter().lifeCurrent = 2;

		// With every enemy dead, ending the hero's turn wins the battle and opens the recap in
		// state End.
		Wait();
		Assert.Equal(Battle.BattleWinState.Win, Singleton<Battle>.Instance.winState);
		UIBattleUnit recap = UnitySingletonPersistent<BattleUI>.Instance.uiBattleUnit;
		Assert.True(Host.RunUntil(() => recap.gameObject.activeSelf, 2f));
		Assert.Equal(BattleState.State.End, Singleton<BattleState>.Instance.currentState);
		Assert.Equal(battleXP, hero.getCharacter().XP);

		// Closed at once, before the cards have slid in and filled their gauges.
		recap.btnOk.OnClicked();
		Assert.Equal(BattleState.State.EndRecap, Singleton<BattleState>.Instance.currentState);
		// Even though the recap is closed early, the full battle XP is added: one XP short of the
		// threshold plus a positive battle XP gives level 2. The dead paladin's nbDamage equals
		// his max life.
		Assert.Equal(xp + battleXP, hero.XP);
		Assert.Equal(2, hero.level);
		Assert.Equal(2, hero.lifeCurrent);
		Assert.Equal(0, paladin.lifeCurrent);
		Assert.Equal(paladin.getCharacter().lifeMax, paladin.nbDamage);

		// Back on the world map, the house event is marked visited and no unit is active.
		Assert.True(Host.RunUntil(() => WorldMapState.GetInstance().currentBattle == null, 5f));
		Assert.Equal(Battle.BattleWinState.Win, p.winState);
		Assert.True(house.visited);
		Assert.Null(Singleton<UnitsManager>.Instance.activeUnit);
		Host.Run(3f);
		NoExceptions();
	}

	[Fact]
	public void Victory_check_a_party_with_its_hero_fights_on_without_a_paladin_and_loses_with_its_hero() {
		World();
		Hire(BattleConfig.UnitType.Hero, BattleConfig.UnitType.SpearMan);
		BattleParams p = Start(Bandits());
		BattleVictoryFight fight = (BattleVictoryFight)p.victory;

		// A base BattleVictory and a fight with both sides alive both report None.
		Assert.Equal(BattleVictory.Status.None, new BattleVictory().check());
		Assert.Equal(BattleVictory.Status.None, fight.check());

		// A fight built with only one enemy unit reports Victory once that unit is dead.
		BattleVictoryFight oneEnemy = new BattleVictoryFight();
		oneEnemy.ennemies.Add(p.enemyGroup[0]);
		foreach (Unit enemy in p.enemyGroup) Kill(enemy.getCharacter());
		Assert.Equal(BattleVictory.Status.Victory, fight.check());
		Assert.Equal(BattleVictory.Status.Victory, oneEnemy.check());

		// Losing the hero is a defeat even though the spearman is alive.
		Kill(Char(p, BattleConfig.UnitType.Hero));
		Assert.Equal(BattleVictory.Status.Defeat, fight.check());
		NoExceptions();
	}

	[Fact]
	public void Battle_won_runs_the_events_endFightWin_and_its_loot_and_a_lost_one_does_not() {
		World();
		Hire(BattleConfig.UnitType.Hero);
		// Lose runs first, then Win, each with a new house. After the loop the winning house is
		// the current building, and the event window is expected to show its loot.
		foreach (Battle.BattleWinState end in new[] { Battle.BattleWinState.Lose, Battle.BattleWinState.Win }) {
			EventHouse house = House();
			BattleParams p = Start(house);
			Singleton<Battle>.Instance.winState = end;

			// endBattle is called directly with the outcome forced, skipping the fighting.
			Singleton<Battle>.Instance.endBattle();
			Assert.True(Host.RunUntil(() => WorldMapState.GetInstance().currentBattle == null, 2f));
			Assert.Equal(end, p.winState);
			Assert.Equal(end == Battle.BattleWinState.Win, house.visited);
			Assert.Equal(end == Battle.BattleWinState.Win, house.actLoot.loot != null && !house.actLoot.loot.isEmpty());
		}
		UIEvent window = UnitySingletonPersistent<UIGame>.Instance.eventWindow;
		Assert.True(window.gameObject.activeSelf);
		Assert.Same(((EventHouse)WorldMapState.GetInstance().currentBuilding).actLoot.loot, window.evtLoot.lootCurrent);
		Assert.Contains(window.eventConfig.choices, c => c.txtBtn == TextManager.GetText("event_choice_takeall"));
		Host.Run(1f);
		NoExceptions();
	}

	// ---------------------------------------------------------------------------------------
	// Job 28: game over

	[Fact]
	public void Job28_Game_over_a_lost_battle_ends_the_run_and_goes_back_to_the_menu() {
		World();
		Hire(BattleConfig.UnitType.Hero);
		// A Player.txt in the save folder makes hasGame true, so the check after the defeat shows
		// the run's save was removed.
		System.IO.File.WriteAllText(Singleton<GameSave>.Instance.getPathPlayer() + "/Player.txt", "the run");
		Assert.True(Singleton<GameSave>.Instance.hasGame());
		BattleParams p = Setup(Bandits());
		HexaBattleUnit hero = Char(p, BattleConfig.UnitType.Hero);
		HexaBattleUnit enemy = p.enemyGroup[0].getCharacter();
		// The enemy stands next to the hero and hits surely, and the hero has 1 life, so the
		// enemy's first attack kills him.
		enemy.teleport(Beside(hero.tileCoord));
		enemy.accuracy = 100;
		hero.dodge = 0;
		hero.lifeCurrent = 1;
		Assert.True(Host.RunUntil(() => Singleton<BattleState>.Instance.currentState == BattleState.State.UnitFocusMove, 5f));

		Wait();
		Assert.True(Host.RunUntil(() => UnitySingletonPersistent<UIGame>.Instance.gameoverWindow.gameObject.activeSelf, 30f));
		Host.Run(0.5f);

		Assert.True(hero.isDead);
		Assert.Equal(Battle.BattleWinState.Lose, Singleton<Battle>.Instance.winState);
		// The first game stats entry records the run as DEAD.
		Assert.Equal(GameStats.STATUS.DEAD, MetaGame.GetInstance().gameStats[0].status);
		Assert.False(Singleton<GameSave>.Instance.hasGame());
		UIGameover gameover = UnitySingletonPersistent<UIGame>.Instance.gameoverWindow;
		Assert.Equal(TextManager.GetText("story_ending1_fail"), gameover.dialogNarrator.label.text);

		// Closing the game over window puts the world map in EndGame and loads the UIMenu level.
		gameover.closeEnd();
		Assert.Equal(WorldMapState.State.EndGame, WorldMapState.GetInstance().currentState);
		Assert.True(Host.RunUntil(() => Host.LevelsLoaded.Contains("UIMenu"), 5f));
		NoExceptions();
	}

	// ---------------------------------------------------------------------------------------
	// The battle as the program runs it, and what the player does in it

	/// <summary>The battle as the program starts it from EventActionFight.execute: initBattle, then
	/// goBattle (the map, BattleStart, the loading screen, the board BattleLibrary.initBattle lays from
	/// the tileset prefabs), up to the Battle state's Battle.init.</summary>
	static BattleParams Setup(HexaEvent evt) {
		// initBattle builds the groups and teams; the event keeps these params before goBattle
		// takes them.
		BattleParams p = Singleton<BattleConfig>.Instance.initBattle(evt);
		evt.bParams = p;
		WorldMapState.GetInstance().goBattle(p);
		// The state turns to Battle only after frames run; up to three seconds are allowed.
		Assert.True(Host.RunUntil(() => WorldMapState.GetInstance().currentState == WorldMapState.State.Battle, 3f));
		return p;
	}

	/// <summary>Setup, then the frames up to the first player unit's turn.</summary>
	static BattleParams Start(HexaEvent evt) {
		BattleParams p = Setup(evt);
		// Setup stops at the Battle state; the first player unit's focus comes a few frames later.
		Assert.True(Host.RunUntil(() => Singleton<TurnManager>.Instance.currentTurn == p.playerTeam
			&& Singleton<BattleState>.Instance.currentState == BattleState.State.UnitFocusMove, 5f));
		return p;
	}

	/// <summary>A tap on a tile, as the controller's trigger gives it (the stand-in mouse has no
	/// clicks): two taps on touch, the first marks the tile, the second acts.</summary>
	static void Tap(Vector3 tile) {
		// hasController is on only around the two triggers, so the rest of the test runs on touch
		// without a controller.
		ControllersManager.hasController = true;
		BattleInteraction.Instance.rollOverTile = tile;
		for (int i = 0; i < 2; i++) {
			BattleInteraction.Instance.trigger();
			// A frame between the triggers lets the battle process the marking tap before the
			// acting one.
			Host.Frame();
		}
		ControllersManager.hasController = false;
	}

	/// <summary>The wait button, then a tap on a tile beside the unit to face it: the unit's turn
	/// ends.</summary>
	static void Wait() {
		// After the wait button, 0.3 s of frames lead into ChooseDirection before Face taps.
		UnitySingletonPersistent<BattleUI>.Instance.uiAction.btnWait.OnClick();
		Host.Run(0.3f);
		Face();
	}

	/// <summary>In ChooseDirection, a tap on a tile beside the active unit: it faces it and its
	/// turn ends.</summary>
	static void Face() {
		HexaBattleUnit unit = Singleton<UnitsManager>.Instance.activeUnit;
		// The first allowed direction tile is enough: any of them ends the turn.
		Tap(unit.skillChooseDirection.algoArea.allowedTiles[0].position);
		Host.Run(0.5f);
	}

	/// <summary>Level-1 units hired into the army (Army.hire, with their stuff).</summary>
	static void Hire(params BattleConfig.UnitType[] types) {
		foreach (BattleConfig.UnitType type in types) Army.GetInstance().hire(type, 0, 1, true);
	}

	/// <summary>A bandits' fight on the campaign battle tileset.</summary>
	static EventFightBandits Bandits() {
		EventFightBandits evt = new EventFightBandits();
		evt.battleTileset = TilesetLibrary.TILESET.CAMPAIGN_BATTLE;
		return evt;
	}

	/// <summary>The hero in a house (civilian 8) where waking the sleepers starts a fight with the
	/// guards; the action's win gives battle loot.</summary>
	static EventHouse House() {
		EventCivilianGeneric8 house = new EventCivilianGeneric8();
		house.init();
		EventCivilianGeneric8.EventActionWakeThemUp2 wake = new EventCivilianGeneric8.EventActionWakeThemUp2();
		wake.setEvent(house);
		house.addUnitGroup(new UnitGroupGuard(), wake);
		WorldMapState.GetInstance().currentBuilding = house;
		return house;
	}

	/// <summary>The battle piece of the unit of that type.</summary>
	static HexaBattleUnit Char(BattleParams p, BattleConfig.UnitType type) {
		// The first unit of that type in the battle; with a type not in the battle, Find returns
		// null.
		return p.listUnits.Find(u => u.type == type).getCharacter();
	}

	/// <summary>A free walkable tile next to the given one, and not next to the avoided one.</summary>
	static Vector3 Beside(Vector3 tile, Vector3? avoid = null) {
		// The directions numbered 1 to 6 are tried in order, so the result is the first qualifying
		// neighbour. For example, Beside(near, enemy) skips the enemy's tile and every tile next
		// to it.
		for (int d = 1; d <= 6; d++) {
			Vector3 t = TileUtils.getTileDirection(tile, (HexaConfig.direction)d);
			if (!TileUtils.isWalkable(t) || UnitsManager.getCharacterAtTileNotDead(t) != null) continue;
			if (avoid.HasValue && (t == avoid.Value || TileUtils.tileIsNextTo(t, avoid.Value))) continue;
			return t;
		}
		// Throwing here fails the test with the tile named, rather than returning a tile that does
		// not qualify.
		throw new InvalidOperationException("no free tile beside " + tile);
	}

	/// <summary>A tile from which that many tiles in a row (itself included) are free and walkable,
	/// and the row's direction.</summary>
	static Vector3 Line(int length, out HexaConfig.direction way) {
		Vector3 size = Singleton<BattleData>.Instance.mapSize;
		// Cells are scanned by x, then y, then direction, and the first row found wins.
		for (int x = 0; x < size.x; x++)
			for (int y = 0; y < size.y; y++)
				for (int d = 1; d <= 6; d++) {
					Vector3 t = new Vector3(x, y, 0);
					int n = 0;
					// n counts the start tile too, so a length of 4 means the start plus three
					// steps. Each tile is checked before stepping past it.
					while (n < length && TileUtils.isWalkable(t) && UnitsManager.getCharacterAtTileNotDead(t) == null) {
						t = TileUtils.getTileDirection(t, (HexaConfig.direction)d);
						n++;
					}
					if (n == length) {
						way = (HexaConfig.direction)d;
						return new Vector3(x, y, 0);
					}
				}
		throw new InvalidOperationException("no free line of " + length);
	}

	/// <summary>A blow no unit survives, and the frames of its display and death.</summary>
	static void Kill(HexaBattleUnit unit) {
		// 999 straight to life exceeds any unit's life; the null passes no source. The frames let
		// the death play out.
		unit.takeDamages(new Damage { nb = 999, target = BattleConfig.DamageTarget.Life }, null);
		Host.Run(1.5f);
	}

	/// <summary>A sure hit (no miss, dodge or critical), applied through FightManager as an attack
	/// skill applies it, then the frames of its damage display.</summary>
	static Fight Hit(HexaBattleUnit attacker, HexaBattleUnit target) {
		// calculDamages fixes the damage before FightManager applies it, so the returned Fight
		// holds the target and amount the test checks.
		Fight fight = new Fight(attacker, target) { isMissable = false, isDodgeable = false, canCritical = false };
		fight.calculDamages();
		Singleton<FightManager>.Instance.fight(fight);
		Host.Run(2f);
		return fight;
	}

	/// <summary>A sure hit of a flat amount, computed only.</summary>
	static Fight Sure(HexaBattleUnit attacker, HexaBattleUnit target, int amount) {
		// The caller runs calculDamages on it only; nothing is applied to the units.
		return new Fight(attacker, target) { isMissable = false, isDodgeable = false, canCritical = false, overrideDamage = true, nbDamageFlat = amount };
	}

	// ---------------------------------------------------------------------------------------
	// The objects the battle code looks up, which its scenes and prefabs hold: the Player and
	// Persistant objects, the battle UI, the world map it returns to, the tile prefabs the board
	// is laid from, and the Library prefabs a unit is built from (the inspector wiring).

	/// <summary>What the battle reads around it: the boot objects (Player, Persistant, GameSave paths,
	/// items, the floors of a new world, the platform engine), the hit sounds of the sound bank,
	/// the UIGame bars and game over window, the battle UI with its potion slots, the Library
	/// prefabs, the world-map state and its camera, the world map around it and the board's prefabs.</summary>
	static void World() {
		// The object stays inactive while its sound children are added, so AudioManager's Awake is
		// delayed until activation, when every sound asset is already there.
		GameObject audio = new GameObject("AudioManager");
		audio.SetActive(false);
		foreach (string sound in new[] { "attack_sword", "attack_bomb", "attack_hit_bomb", "attack_bow", "attack_hit_bow",
				"attack_dagger", "attack_axe", "attack_tornado", "attack_hit_tornado", "attack_longsword",
				"attack_boomerang", "attack_hit_boomerang", "attack_spear", "attack_animal" })
			Child(audio, sound).AddComponent<AudioAsset>().assetName = sound;
		audio.AddComponent<AudioManager>();
		audio.SetActive(true);

		// The boot objects come from the save loader, as at game start.
		FirstScene.LoadSave().init();
		Tagged("WorldMapUI").AddComponent<WorldMapUI>();
		UnitySingletonPersistent<ItemLibrary>.Instance.gameObject.SetActive(true);
		Singleton<PlatformLibrary>.Instance.engine = new PlatformEngine();

		// The number is the depth Fill wires to; the names after it limit which fields it fills.
		Fill(Singleton<AssetUIStore>.Instance, 1);
		Fill(UnitySingletonPersistent<UIGame>.Instance, 3, "bottomBar", "topBar", "gameoverWindow", "levelUpWindow", "containerOptions", "overlayDLCBuy");
		// The narrator label gets a TypewriterEffect, which the game over dialog uses.
		UnitySingletonPersistent<UIGame>.Instance.gameoverWindow.dialogNarrator.label.gameObject.AddComponent<TypewriterEffect>();
		Bag.GetInstance().newMap();
		WorldFloorStore.GetInstance().newWorld();
		HexaTileArea.cacheResult(6); // as WorldMap.Awake does for the world the battle starts from

		Fill(Singleton<Library>.Instance, 1);
		Fill(UnitySingletonPersistent<BattleUI>.Instance, 3);
		Fill(UnitySingletonPersistent<UINotification>.Instance, 1);
		BtnBag bag = UnitySingletonPersistent<BattleUI>.Instance.uiAction.btnBag;
		// Seven bag slots, each inactive while its button is added and wired, then activated and
		// listed in btnItems. The potion test finds its button among them.
		for (int i = 0; i < 7; i++) {
			GameObject slot = Child(bag.gameObject, "item" + i);
			slot.SetActive(false);
			slot.AddComponent<NGUIKeyNavigation>();
			BtnItem item = (BtnItem)Add(slot, typeof(BtnItem));
			Fill(item, 1);
			slot.SetActive(true);
			bag.btnItems.Add(item);
		}

		Tagged("ManagerWorldMap").AddComponent<WorldMapState>();
		GameObject cam = Tagged("HexaCamera");
		// The camera is inactive while its components are added, so each Awake runs once all of
		// them are present.
		cam.SetActive(false);
		cam.AddComponent<tk2dCamera>();
		cam.AddComponent<Camera>();
		Fill(cam.AddComponent<CameraRenderNightMobile>(), 1);
		Fill(cam.AddComponent<CameraRenderNightPC>(), 1);
		Fill(cam.AddComponent<WorldCamera>(), 1);
		cam.SetActive(true);
		WorldSide();
		Board();
	}

	/// <summary>The world map the battle returns to: the hero (WorldMap, without its Start, which
	/// would make a floor), the quest indicators, the event window and the other windows the state
	/// broadcast reaches (asleep, as a closed window is).</summary>
	static void WorldSide() {
		// The hero prefab holds a Hero component, wired by Prefab.
		Tagged("EventLibrary").AddComponent<EventLibrary>().heroPrefab = Prefab("hero", new[] { typeof(Hero) });
		Tagged("WorldContainer").AddComponent<WorldContainer>();
		GameObject boot = new GameObject("GameManager");
		boot.SetActive(false);
		GameManager manager = boot.AddComponent<GameManager>();
		manager.enabled = false; // booted long ago: its Start would go back to the menu
		// Only the named fields are wired, to depth 2.
		Fill(manager, 2, "cameraUI", "panel", "background", "label");
		boot.SetActive(true);
		WorldMap map = WorldMapState.GetInstance().gameObject.AddComponent<WorldMap>();
		map.enabled = false;
		WorldMapUI.GetInstance().gameObject.AddComponent<WorldMapQuest>();
		UIGame game = UnitySingletonPersistent<UIGame>.Instance;
		// Only autoClose is wired here; the other UIGame fields are filled by Fill calls elsewhere
		// or by the loop at the end.
		Fill(game, 3, "autoClose");
		GameObject events = Child(game.gameObject, "eventWindow");
		events.SetActive(false);
		// The event window is inactive while it is added and wired, as a closed window is.
		game.eventWindow = (UIEvent)Add(events, typeof(UIEvent));
		game.eventWindow.window = UIWindowManager.WORLDUI_WINDOWS.EVENT;
		game.eventWindow.btnChoice = Prefab("btnChoice", new[] { typeof(UIEventBtn) });
		Fill(game.eventWindow, 3);
		// Five loot slots are made under the loot container and left inactive.
		for (int i = 0; i < 5; i++) {
			GameObject slot = Child(game.eventWindow.evtLoot.itemsContainer, "item" + i);
			slot.SetActive(false);
			UIItem item = (UIItem)Add(slot, typeof(UIItem));
			Fill(item, 2);
			game.eventWindow.evtLoot.items.Add(item);
		}
		// Any component field of UIGame still empty gets an inactive child holding that type, so
		// the state broadcast finds a window on every field.
		foreach (FieldInfo f in typeof(UIGame).GetFields())
			if (typeof(Component).IsAssignableFrom(f.FieldType) && f.GetValue(game) as UnityEngine.Object == null) {
				GameObject asleep = Child(game.gameObject, f.Name);
				asleep.SetActive(false);
				f.SetValue(game, asleep.AddComponent(f.FieldType));
			}
	}

	/// <summary>What BattleLibrary lays the board from, as the World scene holds it: the battle map
	/// container, TileStore with its collider and socle prefabs, the tileset library whose every
	/// tileset holds a tile prefab of each battle tile type, and the scroll library's prefab; then the
	/// collider pool, made as the world's InitGame makes it.</summary>
	static void Board() {
		Tagged("WorldBattleMap");
		TileStore store = Tagged("TileStore").AddComponent<TileStore>();
		store.hcollider = Host.MakePrefab(new GameObject("collider"));
		store.hcollider.AddComponent<HexaCollider>();
		store.hcollider.AddComponent<BoxCollider>();
		store.hColliderBattle = Host.MakePrefab(new GameObject("battleCollider"));
		store.socle = Host.MakePrefab(new GameObject("socle"));
		store.socle.AddComponent<tk2dSprite>();
		List<GameObject> battleTiles = new List<GameObject>();
		// One tile prefab per battle tile type, each with the four child parts a tile holds.
		foreach (TileStore.BattleTileType type in Enum.GetValues(typeof(TileStore.BattleTileType))) {
			GameObject tile = new GameObject("battle-" + type);
			foreach (string part in new[] { "ground", "deco", "ui", "fx" }) Child(tile, part);
			Host.MakePrefab(tile);
			HexaSprite sprite = tile.AddComponent<HexaSprite>();
			sprite.battleTileType = type;
			battleTiles.Add(tile);
		}
		GameObject tilesets = Tagged("TilesetLibrary");
		// The library is inactive while its tileset components are added and filled, then
		// activated.
		tilesets.SetActive(false);
		tilesets.AddComponent<TilesetLibrary>();
		// Every TilesetConfig subclass in the game's assembly gets every tile prefab, so any
		// tileset an event names, campaign or interior, can lay the board.
		foreach (Type type in typeof(TilesetConfig).Assembly.GetTypes())
			if (type.IsSubclassOf(typeof(TilesetConfig))) ((TilesetConfig)tilesets.AddComponent(type)).tilesGeneric.AddRange(battleTiles);
		tilesets.SetActive(true);
		GameObject scroll = Host.MakePrefab(new GameObject("scroll"));
		scroll.AddComponent<MeshFilter>();
		scroll.AddComponent<HexaScroll>();
		new GameObject("ScrollLibrary").AddComponent<ScrollLibrary>().groundPrefabs.Add(scroll);
		// BattleLibrary.init comes last, once the stores, tilesets and scroll prefab it lays the
		// board from exist.
		Singleton<BattleLibrary>.Instance.init();
	}

	/// <summary>
	/// Maps a prefab field's name to the components its prefab holds; a prefab field not listed
	/// here gets an empty prefab in Fill.
	/// </summary>
	static readonly Dictionary<string, Type[]> PrefabTypes = new Dictionary<string, Type[]> {
		{ "prefabUnits", new[] { typeof(HexaBattleUnit) } },
		{ "prefabUIUnits", new[] { typeof(IsoUIUnit) } },
		{ "prefabUIUnitsSocle", new[] { typeof(HexaUIUnitSocle) } },
		{ "prefabShadow", new[] { typeof(HexaShadow), typeof(tk2dSprite) } },
		{ "prefabTileBG", new[] { typeof(HexaBG), typeof(tk2dSprite) } },
		{ "prefabTileArrow", new[] { typeof(IsoArrow), typeof(tk2dSprite) } },
		{ "prefabTileOption", new[] { typeof(HexaTileOption) } },
		{ "prefabTileInfo", new[] { typeof(HexaInfo), typeof(tk2dSprite) } },
		{ "prefabSkill", new[] { typeof(BtnSkill) } },
		{ "prefabUnit", new[] { typeof(UIBattleUnitCharacter) } },
		{ "prefabWindowOptionTouch", new[] { typeof(UIWindowOptions) } },
		{ "prefabItemDescription", new[] { typeof(UIItemDescription) } },
		{ "prefabFXTexte", new[] { typeof(HexaFXText) } },
		{ "bannerPrefab", new[] { typeof(UIUnitInfoBanner) } },
	};

	/// <summary>A prefab holding the components, with every GameObject or component field they
	/// leave empty filled by a child (sprites, labels, containers), as the prefab asset has them.</summary>
	static GameObject Prefab(string name, Type[] components) {
		// Each component is added with its companions and wired to depth 3.
		GameObject root = Host.MakePrefab(new GameObject(name));
		foreach (Type t in components)
			Fill(Add(root, t), 3);
		return root;
	}

	/// <summary>Adds the component with what its Awake finds beside it: a sprite and a widget, and for
	/// a button its UIButton and collider.</summary>
	static Component Add(GameObject go, Type t) {
		// The companions are a tk2dSprite (unless it is the component asked for), a UIWidget
		// (unless the component is a widget), an Animation, a Renderer for a ParticleSystem, and
		// for a Button or a type whose name starts with Btn, a UIButton with a BoxCollider. The
		// component is added only when the object lacks it.
		if (t != typeof(tk2dSprite) && go.GetComponent<tk2dSprite>() == null) go.AddComponent<tk2dSprite>();
		if (!typeof(UIWidget).IsAssignableFrom(t) && go.GetComponent<UIWidget>() == null) go.AddComponent<UIWidget>();
		if (go.GetComponent<Animation>() == null) go.AddComponent<Animation>();
		if (t == typeof(ParticleSystem)) go.AddComponent<Renderer>();
		if (typeof(Button).IsAssignableFrom(t) || t.Name.StartsWith("Btn")) {
			go.AddComponent<UIButton>();
			go.AddComponent<BoxCollider>();
		}
		return go.GetComponent(t) ?? go.AddComponent(t);
	}

	/// <summary>Wires a component as its scene or prefab does: each empty GameObject or component
	/// field gets a child holding that component (filled the same way), a prefab field gets a
	/// prefab. Back references to battle pieces are left to the code that sets them.</summary>
	static void Fill(Component c, int depth, params string[] only) {
		// depth limits the recursion: Fill(c, 3) wires c's fields, their fields, and those fields'
		// fields, then stops.
		if (depth == 0) return;
		foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance)) {
			// With names given, only those fields are wired; with none, every public instance
			// field is considered.
			if (only.Length > 0 && Array.IndexOf(only, f.Name) < 0) continue;
			// A field already set, in code or by a parent's wiring, is kept.
			if (f.GetValue(c) as UnityEngine.Object != null) continue;
			// Battle nodes and abstract types cannot be made here, so they are left to the code
			// that sets them.
			if (typeof(HexaNode).IsAssignableFrom(f.FieldType) || f.FieldType.IsAbstract) continue;
			// The name is lowercased, so prefabUnits and bannerPrefab are both taken as prefabs.
			if (f.FieldType == typeof(GameObject) && f.Name.ToLower().Contains("prefab")) {
				f.SetValue(c, PrefabTypes.ContainsKey(f.Name) ? Prefab(f.Name, PrefabTypes[f.Name]) : Host.MakePrefab(new GameObject(f.Name)));
			} else if (f.FieldType == typeof(GameObject)) {
				// A plain GameObject field gets a child with a sprite, a sprite animator and a
				// widget, which the code reaching it may look for.
				GameObject go = Child(c.gameObject, f.Name);
				go.AddComponent<tk2dSprite>();
				go.AddComponent<tk2dSpriteAnimator>();
				go.AddComponent<UIWidget>();
				f.SetValue(c, go);
			} else if (typeof(Component).IsAssignableFrom(f.FieldType) && f.FieldType != typeof(Transform)) {
				GameObject go = Child(c.gameObject, f.Name);
				go.SetActive(false);
				Component fc = Add(go, f.FieldType);
				f.SetValue(c, fc);
				Fill(fc, depth - 1);
				go.SetActive(true);
			}
		}
	}
}
