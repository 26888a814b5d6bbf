/// <summary>
/// Maps each SKILL enum value to an icon name string, to a localized display name and description
/// fetched through TextManager, and to a freshly built Skill object that carries the ID and a
/// level. Every lookup is a static switch on the same enum, so adding a skill means adding a SKILL
/// member and a case in each switch that should know it. A value with no case falls to that
/// switch's default: "skill_none" for icons, an empty string for text, and null from get. The int
/// argument on the text lookups picks between two variants for two skills and is otherwise ignored,
/// while get's int becomes the skill level. parseText fills values into fetched text, and
/// getDisableMsg turns a DISABLE_MSG reason into localized text.
/// </summary>
public class SkillLibrary : UnitySingletonPersistent<SkillLibrary>
{
    /// <summary>
    /// Forwards with num 0. getIcon never reads num, so both overloads return the same string for a
    /// given id.
    /// </summary>
    public static string getIcon(SkillLibrary.SKILL id)
    {
        return getIcon(id, 0);
    }

    /// <summary>
    /// Returns a fixed icon name for the id. The strings are not built from the enum names: ARCHER
    /// entries use "bowman", MAGE entries use "wizard", and ASSASSIN_STEALTH maps to
    /// "skill_assassin_guard", so search this switch rather than guessing from the enum spelling.
    /// num is taken only to mirror getName and getDescription. Every ATTACK_* value and every value
    /// from WOLF_SPAWN_UNIT on has no case here and gets the default.
    /// </summary>
    public static string getIcon(SkillLibrary.SKILL id, int num)
    {
        switch (id)
        {
            // Passive icons follow "skill_<class>_passive", with the class spelled the icon's own
            // way. For example, PASSIVE_ARCHER gives "skill_bowman_passive" and
            // PASSIVE_STANDARDBEARER gives "skill_standard_bearer_passive".
            case SkillLibrary.SKILL.PASSIVE_HERO:
                return "skill_hero_passive";

            case SkillLibrary.SKILL.PASSIVE_SPEARMAN:
                return "skill_spearman_passive";

            case SkillLibrary.SKILL.PASSIVE_PALADIN:
                return "skill_paladin_passive";

            case SkillLibrary.SKILL.PASSIVE_ASSASSIN:
                return "skill_assassin_passive";

            case SkillLibrary.SKILL.PASSIVE_ARCHER:
                return "skill_bowman_passive";

            case SkillLibrary.SKILL.PASSIVE_CROSSBOWMAN:
                return "skill_crossbowman_passive";

            case SkillLibrary.SKILL.PASSIVE_ALCHEMIST:
                return "skill_alchemist_passive";

            case SkillLibrary.SKILL.PASSIVE_STANDARDBEARER:
                return "skill_standard_bearer_passive";

            case SkillLibrary.SKILL.PASSIVE_SCOUT:
                return "skill_scout_passive";

            case SkillLibrary.SKILL.PASSIVE_MAGE:
                return "skill_wizard_passive";

            case SkillLibrary.SKILL.PASSIVE_DARKDRUID:
                return "skill_dark_druid_passive";

            // Sprint and rage icons stay distinct per class under "skill_<class>_neutral_...". By
            // contrast, getName and getDescription give all ten sprints one text and all ten rages
            // another. There is no DARKDRUID sprint or rage member, so each of these groups has
            // ten entries.
            case SkillLibrary.SKILL.HERO_SPRINT:
                return "skill_hero_neutral_sprint";

            case SkillLibrary.SKILL.SPEARMAN_SPRINT:
                return "skill_spearman_neutral_sprint";

            case SkillLibrary.SKILL.PALADIN_SPRINT:
                return "skill_paladin_neutral_sprint";

            case SkillLibrary.SKILL.ASSASSIN_SPRINT:
                return "skill_assassin_neutral_sprint";

            case SkillLibrary.SKILL.ARCHER_SPRINT:
                return "skill_bowman_neutral_sprint";

            case SkillLibrary.SKILL.CROSSBOWMAN_SPRINT:
                return "skill_crossbowman_neutral_sprint";

            case SkillLibrary.SKILL.ALCHEMIST_SPRINT:
                return "skill_alchemist_neutral_sprint";

            case SkillLibrary.SKILL.STANDARDBEARER_SPRINT:
                return "skill_standard_bearer_neutral_sprint";

            case SkillLibrary.SKILL.SCOUT_SPRINT:
                return "skill_scout_neutral_sprint";

            case SkillLibrary.SKILL.MAGE_SPRINT:
                return "skill_wizard_neutral_sprint";

            case SkillLibrary.SKILL.HERO_RAGE:
                return "skill_hero_neutral_rage";

            case SkillLibrary.SKILL.SPEARMAN_RAGE:
                return "skill_spearman_neutral_rage";

            case SkillLibrary.SKILL.PALADIN_RAGE:
                return "skill_paladin_neutral_rage";

            case SkillLibrary.SKILL.ASSASSIN_RAGE:
                return "skill_assassin_neutral_rage";

            case SkillLibrary.SKILL.ARCHER_RAGE:
                return "skill_bowman_neutral_rage";

            case SkillLibrary.SKILL.CROSSBOWMAN_RAGE:
                return "skill_crossbowman_neutral_rage";

            case SkillLibrary.SKILL.ALCHEMIST_RAGE:
                return "skill_alchemist_neutral_rage";

            case SkillLibrary.SKILL.STANDARDBEARER_RAGE:
                return "skill_standard_bearer_neutral_rage";

            case SkillLibrary.SKILL.SCOUT_RAGE:
                return "skill_scout_neutral_rage";

            case SkillLibrary.SKILL.MAGE_RAGE:
                return "skill_wizard_neutral_rage";

            case SkillLibrary.SKILL.HERO_DEFUSING:
                return "skill_hero_defusing";

            case SkillLibrary.SKILL.HERO_SPIEL:
                return "skill_hero_spiel";

            case SkillLibrary.SKILL.HERO_DISGUISE:
                return "skill_hero_disguise";

            case SkillLibrary.SKILL.HERO_WATCHYOURSELF:
                return "skill_hero_watchyourself";

            case SkillLibrary.SKILL.HERO_ROYALATK:
                return "skill_hero_royalatk";

            // HERO_MULTISHOT has its own icon here, although its name and description reuse the
            // standard bearer's multi-shot text.
            case SkillLibrary.SKILL.HERO_MULTISHOT:
                return "skill_hero_multishot";

            case SkillLibrary.SKILL.HERO_PROTECTION:
                return "skill_hero_protection";

            case SkillLibrary.SKILL.HERO_STUN:
                return "skill_hero_stun";

            case SkillLibrary.SKILL.SPEARMAN_KNOCKBACK:
                return "skill_spearman_knockback";

            case SkillLibrary.SKILL.SPEARMAN_BLEEDING:
                return "skill_spearman_bleeding";

            case SkillLibrary.SKILL.SPEARMAN_CONFUSE:
                return "skill_spearman_confuse";

            case SkillLibrary.SKILL.SPEARMAN_POWERATTACK:
                return "skill_spearman_poweratk";

            case SkillLibrary.SKILL.SPEARMAN_IGNORE_ARMOR:
                return "skill_spearman_ignorearmor";

            case SkillLibrary.SKILL.SPEARMAN_BREAKARMOR:
                return "skill_spearman_breakarmor";

            case SkillLibrary.SKILL.SPEARMAN_PROTECTION:
                return "skill_spearman_protection";

            case SkillLibrary.SKILL.PALADIN_STUNATTACK:
                return "skill_paladin_stun";

            case SkillLibrary.SKILL.PALADIN_TAUNT:
                return "skill_paladin_taunt";

            case SkillLibrary.SKILL.PALADIN_EARTHQUAKE:
                return "skill_paladin_earthquake";

            case SkillLibrary.SKILL.PALADIN_LIFE_ATTACK:
                return "skill_paladin_lifeatk";

            case SkillLibrary.SKILL.PALADIN_BREAK_ARMOR:
                return "skill_paladin_breakarmor";

            case SkillLibrary.SKILL.PALADIN_PROTECTION:
                return "skill_paladin_protection";

            case SkillLibrary.SKILL.ASSASSIN_KNIFE:
                return "skill_assassin_knife";

            case SkillLibrary.SKILL.ASSASSIN_MURDER:
                return "skill_assassin_murder_kill";

            case SkillLibrary.SKILL.ASSASSIN_STEAL:
                return "skill_assassin_steal";

            case SkillLibrary.SKILL.ASSASSIN_DASH:
                return "skill_assassin_dash";

            case SkillLibrary.SKILL.ASSASSIN_CRITICAL:
                return "skill_assassin_critical";

            case SkillLibrary.SKILL.ASSASSIN_STEALTH:
                return "skill_assassin_guard";

            case SkillLibrary.SKILL.ARCHER_WATCHTOWER:
                return "skill_bowman_watchtower";

            case SkillLibrary.SKILL.ARCHER_MULTISHOT:
                return "skill_bowman_multishot";

            case SkillLibrary.SKILL.ARCHER_RAINARROW:
                return "skill_bowman_rainarrows";

            case SkillLibrary.SKILL.ARCHER_BETTER_SHOT:
                return "skill_bowman_bettershot";

            case SkillLibrary.SKILL.ARCHER_BLEEDING:
                return "skill_bowman_bleeding";

            case SkillLibrary.SKILL.CROSSBOWMAN_CRIPPLING:
                return "skill_crossbowman_crippling";

            case SkillLibrary.SKILL.CROSSBOWMAN_DEADLY:
                return "skill_crossbowman_deadlyshot";

            // CROSSBOWMAN_IGNOREARMOR and CROSSBOWMAN_BREAKARMOR both return
            // "skill_crossbowman_breakarmor", so replacing that asset changes the icon for both
            // ids.
            case SkillLibrary.SKILL.CROSSBOWMAN_IGNOREARMOR:
                return "skill_crossbowman_breakarmor";

            case SkillLibrary.SKILL.CROSSBOWMAN_PIERCING:
                return "skill_crossbowman_piercingshot";

            case SkillLibrary.SKILL.CROSSBOWMAN_FAST_SHOT:
                return "skill_crossbowman_fastshot";

            case SkillLibrary.SKILL.CROSSBOWMAN_MULTISHOT:
                return "skill_crossbowman_multishot";

            case SkillLibrary.SKILL.CROSSBOWMAN_BREAKARMOR:
                return "skill_crossbowman_breakarmor";

            case SkillLibrary.SKILL.ALCHEMIST_DAZZLE:
                return "skill_alchemist_dazzle";

            case SkillLibrary.SKILL.ALCHEMIST_KNOCKBACK:
                return "skill_alchemist_knock_back_bomb";

            case SkillLibrary.SKILL.ALCHEMIST_POISON:
                return "skill_alchemist_poison";

            case SkillLibrary.SKILL.ALCHEMIST_CONFUSE:
                return "skill_alchemist_confuse";

            case SkillLibrary.SKILL.ALCHEMIST_TRAP_BOMB:
                return "skill_alchemist_trap";

            case SkillLibrary.SKILL.ALCHEMIST_CRITICAL:
                return "skill_alchemist_critical";

            case SkillLibrary.SKILL.ALCHEMIST_DASH:
                return "skill_alchemist_dash";

            case SkillLibrary.SKILL.STANDARDBEARER_BEARER_DAMAGE:
                return "skill_standard_bearer_damage";

            case SkillLibrary.SKILL.STANDARDBEARER_BEARER_PROT:
                return "skill_standard_bearer_prot";

            case SkillLibrary.SKILL.STANDARDBEARER_BEARER_MOVE:
                return "skill_standard_bearer_move";

            case SkillLibrary.SKILL.STANDARDBEARER_THROW_AXE:
                return "skill_standard_bearer_throwaxe";

            case SkillLibrary.SKILL.STANDARDBEARER_BREAK_ARMOR:
                return "skill_standard_bearer_breakarmor";

            case SkillLibrary.SKILL.STANDARDBEARER_MULTI_ATTACK:
                return "skill_standard_bearer_multi_shot";

            case SkillLibrary.SKILL.STANDARDBEARER_PROTECTION:
                return "skill_standard_bearer_protection";

            case SkillLibrary.SKILL.SCOUT_BOOMERANG_BLEEDING:
                return "skill_scout_bleeding";

            case SkillLibrary.SKILL.SCOUT_BOOMERANG_CRIPPLING:
                return "skill_scout_crippling";

            case SkillLibrary.SKILL.SCOUT_DAZZLE_TRAP:
                return "skill_scout_dazzletrap";

            // SCOUT_TAUNT_TRAP uses the "diversion" icon, while its text keys in getName and
            // getDescription say "taunttrap".
            case SkillLibrary.SKILL.SCOUT_TAUNT_TRAP:
                return "skill_scout_diversion";

            case SkillLibrary.SKILL.SCOUT_EAGLE:
                return "skill_scout_eagle";

            case SkillLibrary.SKILL.SCOUT_MULTISHOT:
                return "skill_scout_multishot";

            case SkillLibrary.SKILL.SCOUT_CRITICAL:
                return "skill_scout_critical";

            case SkillLibrary.SKILL.SCOUT_DASH:
                return "skill_scout_dash";

            case SkillLibrary.SKILL.MAGE_CRIPPLING:
                return "skill_wizard_crippling";

            case SkillLibrary.SKILL.MAGE_CONFUSE:
                return "skill_wizard_confuse";

            case SkillLibrary.SKILL.MAGE_WALL:
                return "skill_wizard_wall";

            case SkillLibrary.SKILL.MAGE_TELEPORT:
                return "skill_wizard_teleport";

            case SkillLibrary.SKILL.MAGE_SHIELD:
                return "skill_wizard_shield";

            // The dark druid's three actives use longer icon names than their enum suffixes: DRAIN
            // becomes "life_syphon", PACT "raven_pact" and NOVA "deadly_nova".
            case SkillLibrary.SKILL.DARKDRUID_DRAIN:
                return "skill_dark_druid_life_syphon";

            case SkillLibrary.SKILL.DARKDRUID_PACT:
                return "skill_dark_druid_raven_pact";

            case SkillLibrary.SKILL.DARKDRUID_NOVA:
                return "skill_dark_druid_deadly_nova";

            // Reached by every ATTACK_* value, by WOLF_SPAWN_UNIT through VAMPIRE, and by any
            // integer cast to SKILL outside the declared members. Callers get a placeholder icon
            // name rather than null.
            default:
                return "skill_none";
        }
    }

    /// <summary>
    /// Forwards with num 0. getName never reads num, so this returns exactly what the two-argument
    /// form returns for the same id.
    /// </summary>
    public static string getName(SkillLibrary.SKILL id)
    {
        return getName(id, 0);
    }

    /// <summary>
    /// Maps the id to a text key and resolves it through TextManager.GetText, so the result is in
    /// whatever language TextManager serves. Several ids share one key: all sprints, all rages, the
    /// four protections, and the melee or ranged base attack. Editing one entry in the text table
    /// therefore renames every skill that uses it. Values without a case get string.Empty, not
    /// null.
    /// </summary>
    public static string getName(SkillLibrary.SKILL id, int num)
    {
        switch ( id )
        {
            case SkillLibrary.SKILL.PASSIVE_HERO:
                return TextManager.GetText( "skill_hero_passive_name" );

            case SkillLibrary.SKILL.PASSIVE_SPEARMAN:
                return TextManager.GetText( "skill_spearman_passive_name" );

            case SkillLibrary.SKILL.PASSIVE_PALADIN:
                return TextManager.GetText( "skill_paladin_passive_name" );

            case SkillLibrary.SKILL.PASSIVE_ASSASSIN:
                return TextManager.GetText( "skill_assassin_passive_name" );

            // The passive name keys spell classes "archer" and "standardbearer", while getIcon
            // uses "bowman" and "standard_bearer" for the same ids. The icon table and the text
            // table follow separate spellings.
            case SkillLibrary.SKILL.PASSIVE_ARCHER:
                return TextManager.GetText("skill_archer_passive_name");

            case SkillLibrary.SKILL.PASSIVE_CROSSBOWMAN:
                return TextManager.GetText("skill_crossbowman_passive_name");

            case SkillLibrary.SKILL.PASSIVE_ALCHEMIST:
                return TextManager.GetText( "skill_alchemist_passive_name" );

            case SkillLibrary.SKILL.PASSIVE_STANDARDBEARER:
                return TextManager.GetText( "skill_standardbearer_passive_name" );

            case SkillLibrary.SKILL.PASSIVE_SCOUT:
                return TextManager.GetText( "skill_scout_passive_name" );

            case SkillLibrary.SKILL.PASSIVE_MAGE:
                return TextManager.GetText( "skill_wizard_passive_name" );

            case SkillLibrary.SKILL.PASSIVE_DARKDRUID:
                return TextManager.GetText( "skill_darkdruid_passive_name" );

            // All ten sprint values resolve to one shared name. This matches get, which builds the
            // same SkillNeutralCharge type for each of them.
            case SkillLibrary.SKILL.HERO_SPRINT:
            case SkillLibrary.SKILL.SPEARMAN_SPRINT:
            case SkillLibrary.SKILL.PALADIN_SPRINT:
            case SkillLibrary.SKILL.ASSASSIN_SPRINT:
            case SkillLibrary.SKILL.ARCHER_SPRINT:
            case SkillLibrary.SKILL.CROSSBOWMAN_SPRINT:
            case SkillLibrary.SKILL.ALCHEMIST_SPRINT:
            case SkillLibrary.SKILL.STANDARDBEARER_SPRINT:
            case SkillLibrary.SKILL.SCOUT_SPRINT:
            case SkillLibrary.SKILL.MAGE_SPRINT:
                return TextManager.GetText( "skill_neutral_sprint_name" );

            // All ten rage values share one name key, although get builds a different rage class
            // for each of them.
            case SkillLibrary.SKILL.HERO_RAGE:
            case SkillLibrary.SKILL.SPEARMAN_RAGE:
            case SkillLibrary.SKILL.PALADIN_RAGE:
            case SkillLibrary.SKILL.ASSASSIN_RAGE:
            case SkillLibrary.SKILL.ARCHER_RAGE:
            case SkillLibrary.SKILL.CROSSBOWMAN_RAGE:
            case SkillLibrary.SKILL.ALCHEMIST_RAGE:
            case SkillLibrary.SKILL.STANDARDBEARER_RAGE:
            case SkillLibrary.SKILL.SCOUT_RAGE:
            case SkillLibrary.SKILL.MAGE_RAGE:
                return TextManager.GetText( "skill_neutral_rage_name" );

            // Base attacks are labelled only as melee or ranged. HERO, SPEARMAN, PALADIN,
            // ASSASSIN, STANDARDBEARER and DARKDRUID get the melee key; ARCHER, CROSSBOWMAN,
            // ALCHEMIST, SCOUT and MAGE get the ranged one. getIcon has no case for these ids, so
            // their icon is "skill_none".
            case SkillLibrary.SKILL.ATTACK_HERO:
                return TextManager.GetText( "skill_base_atk_melee_name" );

            case SkillLibrary.SKILL.ATTACK_SPEARMAN:
                return TextManager.GetText( "skill_base_atk_melee_name" );

            case SkillLibrary.SKILL.ATTACK_PALADIN:
                return TextManager.GetText( "skill_base_atk_melee_name" );

            case SkillLibrary.SKILL.ATTACK_ASSASSIN:
                return TextManager.GetText( "skill_base_atk_melee_name" );

            case SkillLibrary.SKILL.ATTACK_ARCHER:
                return TextManager.GetText( "skill_base_atk_range_name" );

            case SkillLibrary.SKILL.ATTACK_CROSSBOWMAN:
                return TextManager.GetText("skill_base_atk_range_name");

            case SkillLibrary.SKILL.ATTACK_ALCHEMIST:
                return TextManager.GetText( "skill_base_atk_range_name" );

            case SkillLibrary.SKILL.ATTACK_STANDARDBEARER:
                return TextManager.GetText( "skill_base_atk_melee_name" );

            case SkillLibrary.SKILL.ATTACK_SCOUT:
                return TextManager.GetText( "skill_base_atk_range_name" );

            case SkillLibrary.SKILL.ATTACK_MAGE:
                return TextManager.GetText( "skill_base_atk_range_name" );

            case SkillLibrary.SKILL.ATTACK_DARKDRUID:
                return TextManager.GetText( "skill_base_atk_melee_name" );

            case SkillLibrary.SKILL.HERO_DEFUSING:
                return TextManager.GetText( "skill_hero_defusing_name" );

            case SkillLibrary.SKILL.HERO_SPIEL:
                return TextManager.GetText( "skill_hero_spiel_name" );

            case SkillLibrary.SKILL.HERO_DISGUISE:
                return TextManager.GetText( "skill_hero_disguise_name" );

            case SkillLibrary.SKILL.HERO_WATCHYOURSELF:
                return TextManager.GetText( "skill_hero_watchyourself_name" );

            case SkillLibrary.SKILL.HERO_ROYALATK:
                return TextManager.GetText( "skill_hero_royalatk_name" );

            // The hero's multishot, protection and stun borrow other keys: the standard bearer's
            // multi-shot, the shared protection key and the paladin's stun. Their displayed names
            // change whenever those entries change.
            case SkillLibrary.SKILL.HERO_MULTISHOT:
                return TextManager.GetText( "skill_standardbearer_multi_shot_name" );

            case SkillLibrary.SKILL.HERO_PROTECTION:
                return TextManager.GetText( "skill_protection_name" );

            case SkillLibrary.SKILL.HERO_STUN:
                return TextManager.GetText( "skill_paladin_stun_name" );

            case SkillLibrary.SKILL.SPEARMAN_IGNORE_ARMOR:
                return TextManager.GetText( "skill_spearman_ignorearmor_name" );

            case SkillLibrary.SKILL.SPEARMAN_KNOCKBACK:
                return TextManager.GetText( "skill_spearman_knockback_name" );

            case SkillLibrary.SKILL.SPEARMAN_BLEEDING:
                return TextManager.GetText( "skill_spearman_bleeding_name" );

            case SkillLibrary.SKILL.SPEARMAN_CONFUSE:
                return TextManager.GetText( "skill_spearman_confuse_name" );

            case SkillLibrary.SKILL.SPEARMAN_POWERATTACK:
                return TextManager.GetText( "skill_spearman_poweratk_name" );

            case SkillLibrary.SKILL.SPEARMAN_BREAKARMOR:
                return TextManager.GetText( "skill_spearman_ignorearmor_name" );

            // The hero, spearman, paladin and standard bearer protection skills all read
            // "skill_protection_name".
            case SkillLibrary.SKILL.SPEARMAN_PROTECTION:
                return TextManager.GetText( "skill_protection_name" );

            case SkillLibrary.SKILL.PALADIN_STUNATTACK:
                return TextManager.GetText( "skill_paladin_stun_name" );

            case SkillLibrary.SKILL.PALADIN_TAUNT:
                return TextManager.GetText( "skill_paladin_taunt_name" );

            case SkillLibrary.SKILL.PALADIN_EARTHQUAKE:
                return TextManager.GetText( "skill_paladin_earthquake_name" );

            case SkillLibrary.SKILL.PALADIN_LIFE_ATTACK:
                return TextManager.GetText( "skill_paladin_lifeatk_name" );

            case SkillLibrary.SKILL.PALADIN_BREAK_ARMOR:
                return TextManager.GetText( "skill_paladin_breakarmor_name" );

            case SkillLibrary.SKILL.PALADIN_PROTECTION:
                return TextManager.GetText( "skill_protection_name" );

            case SkillLibrary.SKILL.ASSASSIN_MURDER:
                return TextManager.GetText( "skill_assassin_murder_name" );

            case SkillLibrary.SKILL.ASSASSIN_KNIFE:
                return TextManager.GetText( "skill_assassin_knife_name" );

            case SkillLibrary.SKILL.ASSASSIN_STEAL:
                return TextManager.GetText( "skill_assassin_steal_name" );

            case SkillLibrary.SKILL.ASSASSIN_DASH:
                return TextManager.GetText( "skill_assassin_dash_name" );

            case SkillLibrary.SKILL.ASSASSIN_CRITICAL:
                return TextManager.GetText( "skill_assassin_critical_name" );

            // ASSASSIN_STEALTH is named through the assassin's passive name key, so it displays
            // the same name as PASSIVE_ASSASSIN.
            case SkillLibrary.SKILL.ASSASSIN_STEALTH:
                return TextManager.GetText( "skill_assassin_passive_name" );

            case SkillLibrary.SKILL.ARCHER_WATCHTOWER:
                return TextManager.GetText( "skill_archer_watchtower_name" );

            // Archer and crossbowman multishot share "skill_multishot_name", while the scout's
            // multishot has its own key.
            case SkillLibrary.SKILL.ARCHER_MULTISHOT:
                return TextManager.GetText( "skill_multishot_name" );

            case SkillLibrary.SKILL.ARCHER_RAINARROW:
                return TextManager.GetText( "skill_archer_rainarrow_name" );

            case SkillLibrary.SKILL.ARCHER_BETTER_SHOT:
                return TextManager.GetText( "skill_archer_bettershot_name" );

            case SkillLibrary.SKILL.ARCHER_BLEEDING:
                return TextManager.GetText( "skill_archer_bleeding_name" );

            case SkillLibrary.SKILL.CROSSBOWMAN_CRIPPLING:
                return TextManager.GetText("skill_crossbowman_percing_name");

            case SkillLibrary.SKILL.CROSSBOWMAN_PIERCING:
                return TextManager.GetText("skill_crossbowman_percing_name");

            case SkillLibrary.SKILL.CROSSBOWMAN_DEADLY:
                return TextManager.GetText("skill_crossbowman_deadly_name");

            case SkillLibrary.SKILL.CROSSBOWMAN_IGNOREARMOR:
                return TextManager.GetText("skill_crossbowman_ignorearmor_name");

            case SkillLibrary.SKILL.CROSSBOWMAN_FAST_SHOT:
                return TextManager.GetText("skill_crossbowman_fastshot_name");

            case SkillLibrary.SKILL.CROSSBOWMAN_MULTISHOT:
                return TextManager.GetText("skill_multishot_name");

            case SkillLibrary.SKILL.CROSSBOWMAN_BREAKARMOR:
                return TextManager.GetText("skill_crossbowman_ignorearmor_name");

            case SkillLibrary.SKILL.ALCHEMIST_KNOCKBACK:
                return TextManager.GetText( "skill_alchemist_knockback_name" );

            case SkillLibrary.SKILL.ALCHEMIST_POISON:
                return TextManager.GetText( "skill_alchemist_poison_name" );

            case SkillLibrary.SKILL.ALCHEMIST_DAZZLE:
                return TextManager.GetText( "skill_alchemist_dazzle_name" );

            case SkillLibrary.SKILL.ALCHEMIST_CONFUSE:
                return TextManager.GetText( "skill_alchemist_confuse_name" );

            case SkillLibrary.SKILL.ALCHEMIST_TRAP_BOMB:
                return TextManager.GetText( "skill_alchemist_trap_name" );

            case SkillLibrary.SKILL.ALCHEMIST_CRITICAL:
                return TextManager.GetText( "skill_alchemist_critical_name" );

            // ALCHEMIST_DASH here, and SCOUT_DASH further down, display the assassin's dash name.
            // get still builds separate SkillAlchemistDash and SkillScoutDash objects for them.
            case SkillLibrary.SKILL.ALCHEMIST_DASH:
                return TextManager.GetText( "skill_assassin_dash_name" );

            case SkillLibrary.SKILL.STANDARDBEARER_BEARER_DAMAGE:
                return TextManager.GetText( "skill_standardbearer_damage_name" );

            case SkillLibrary.SKILL.STANDARDBEARER_BEARER_PROT:
                return TextManager.GetText( "skill_standardbearer_prot_name" );

            case SkillLibrary.SKILL.STANDARDBEARER_BEARER_MOVE:
                return TextManager.GetText( "skill_standardbearer_move_name" );

            case SkillLibrary.SKILL.STANDARDBEARER_THROW_AXE:
                return TextManager.GetText( "skill_standardbearer_throwaxe_name" );

            case SkillLibrary.SKILL.STANDARDBEARER_BREAK_ARMOR:
                return TextManager.GetText( "skill_standardbearer_breakarmor_name" );

            case SkillLibrary.SKILL.STANDARDBEARER_MULTI_ATTACK:
                return TextManager.GetText( "skill_standardbearer_multi_shot_name" );

            case SkillLibrary.SKILL.STANDARDBEARER_PROTECTION:
                return TextManager.GetText( "skill_protection_name" );

            case SkillLibrary.SKILL.SCOUT_BOOMERANG_BLEEDING:
                return TextManager.GetText( "skill_scout_bleeding_name" );

            case SkillLibrary.SKILL.SCOUT_BOOMERANG_CRIPPLING:
                return TextManager.GetText( "skill_scout_crippling_name" );

            case SkillLibrary.SKILL.SCOUT_DAZZLE_TRAP:
                return TextManager.GetText( "skill_scout_dazzletrap_name" );

            case SkillLibrary.SKILL.SCOUT_TAUNT_TRAP:
                return TextManager.GetText( "skill_scout_taunttrap_name" );

            case SkillLibrary.SKILL.SCOUT_EAGLE:
                return TextManager.GetText( "skill_scout_eagle_name" );

            case SkillLibrary.SKILL.SCOUT_MULTISHOT:
                return TextManager.GetText( "skill_scout_multishot_name" );

            case SkillLibrary.SKILL.SCOUT_CRITICAL:
                return TextManager.GetText( "skill_scout_critical_name" );

            case SkillLibrary.SKILL.SCOUT_DASH:
                return TextManager.GetText( "skill_assassin_dash_name" );

            case SkillLibrary.SKILL.MAGE_CRIPPLING:
                return TextManager.GetText( "skill_wizard_crippling_name" );

            case SkillLibrary.SKILL.MAGE_CONFUSE:
                return TextManager.GetText( "skill_wizard_confuse_name" );

            case SkillLibrary.SKILL.MAGE_WALL:
                return TextManager.GetText( "skill_wizard_wall_name" );

            case SkillLibrary.SKILL.MAGE_TELEPORT:
                return TextManager.GetText( "skill_wizard_teleport_name" );

            case SkillLibrary.SKILL.MAGE_SHIELD:
                return TextManager.GetText( "skill_wizard_shield_name" );

            case SkillLibrary.SKILL.DARKDRUID_DRAIN:
                return TextManager.GetText( "skill_darkdruid_drain_name" );

            case SkillLibrary.SKILL.DARKDRUID_PACT:
                return TextManager.GetText( "skill_darkdruid_pact_name" );

            case SkillLibrary.SKILL.DARKDRUID_NOVA:
                return TextManager.GetText( "skill_darkdruid_death_nova_name" );

            // Unlike getIcon's "skill_none", the fallback here is an empty string. It covers
            // WOLF_SPAWN_UNIT through VAMPIRE and any undeclared value.
            default:
                return string.Empty;
        }
    }

    /// <summary>
    /// Forwards with num 0. For the two ids whose description depends on num, the crossbowman base
    /// attack and the archer watchtower, this picks the first variant.
    /// </summary>
    public static string getDescription(SkillLibrary.SKILL id)
    {
        return getDescription(id, 0);
    }

    /// <summary>
    /// Builds the description from TextManager keys the same way getName builds names, and returns
    /// string.Empty for ids without a case. num matters only for ATTACK_CROSSBOWMAN and
    /// ARCHER_WATCHTOWER: 0 selects the first text, and any other value, negatives included,
    /// selects the alternative. ASSASSIN_MURDER is the one entry assembled from two keys.
    /// </summary>
    public static string getDescription(SkillLibrary.SKILL id, int num)
    {
        switch ( id )
        {
            case SkillLibrary.SKILL.PASSIVE_HERO:
                return TextManager.GetText( "skill_hero_passive_description" );

            case SkillLibrary.SKILL.PASSIVE_SPEARMAN:
                return TextManager.GetText( "skill_spearman_passive_description" );

            case SkillLibrary.SKILL.PASSIVE_PALADIN:
                return TextManager.GetText( "skill_paladin_passive_description" );

            case SkillLibrary.SKILL.PASSIVE_ASSASSIN:
                return TextManager.GetText( "skill_assassin_passive_description" );

            case SkillLibrary.SKILL.PASSIVE_ARCHER:
                return TextManager.GetText("skill_archer_passive_description");

            case SkillLibrary.SKILL.PASSIVE_CROSSBOWMAN:
                return TextManager.GetText("skill_crossbowman_passive_description");

            case SkillLibrary.SKILL.PASSIVE_ALCHEMIST:
                return TextManager.GetText( "skill_alchemist_passive_description" );

            case SkillLibrary.SKILL.PASSIVE_STANDARDBEARER:
                return TextManager.GetText( "skill_standardbearer_passive_description" );

            case SkillLibrary.SKILL.PASSIVE_SCOUT:
                return TextManager.GetText( "skill_scout_passive_description" );

            case SkillLibrary.SKILL.PASSIVE_MAGE:
                return TextManager.GetText( "skill_wizard_passive_description" );

            case SkillLibrary.SKILL.PASSIVE_DARKDRUID:
                // The dark druid's passive and its three actives read keys ending in "2".
                // ATTACK_DARKDRUID below reads the unsuffixed
                // "skill_darkdruid_passive_description" instead.
                return TextManager.GetText( "skill_darkdruid_passive_description2" );

            case SkillLibrary.SKILL.HERO_SPRINT:
            case SkillLibrary.SKILL.SPEARMAN_SPRINT:
            case SkillLibrary.SKILL.PALADIN_SPRINT:
            case SkillLibrary.SKILL.ASSASSIN_SPRINT:
            case SkillLibrary.SKILL.ARCHER_SPRINT:
            case SkillLibrary.SKILL.CROSSBOWMAN_SPRINT:
            case SkillLibrary.SKILL.ALCHEMIST_SPRINT:
            case SkillLibrary.SKILL.STANDARDBEARER_SPRINT:
            case SkillLibrary.SKILL.SCOUT_SPRINT:
            case SkillLibrary.SKILL.MAGE_SPRINT:
                return TextManager.GetText( "skill_neutral_sprint_description" );

            case SkillLibrary.SKILL.HERO_RAGE:
            case SkillLibrary.SKILL.SPEARMAN_RAGE:
            case SkillLibrary.SKILL.PALADIN_RAGE:
            case SkillLibrary.SKILL.ASSASSIN_RAGE:
            case SkillLibrary.SKILL.ARCHER_RAGE:
            case SkillLibrary.SKILL.CROSSBOWMAN_RAGE:
            case SkillLibrary.SKILL.ALCHEMIST_RAGE:
            case SkillLibrary.SKILL.STANDARDBEARER_RAGE:
            case SkillLibrary.SKILL.SCOUT_RAGE:
            case SkillLibrary.SKILL.MAGE_RAGE:
                return TextManager.GetText( "skill_neutral_rage_description" );

            // The five melee base attacks share one description, but each ranged class has its own
            // key, whereas getName gave all ranged attacks a single name. ATTACK_DARKDRUID, which
            // gets the melee name in getName, is not part of this group.
            case SkillLibrary.SKILL.ATTACK_HERO:
            case SkillLibrary.SKILL.ATTACK_SPEARMAN:
            case SkillLibrary.SKILL.ATTACK_PALADIN:
            case SkillLibrary.SKILL.ATTACK_ASSASSIN:
            case SkillLibrary.SKILL.ATTACK_STANDARDBEARER:
                return TextManager.GetText( "skill_base_atk_melee_description" );

            case SkillLibrary.SKILL.ATTACK_ARCHER:
                return TextManager.GetText("skill_base_atk_range_archer_description");

            // Worked example: getDescription(ATTACK_CROSSBOWMAN) passes num 0 and yields the
            // normal attack text, while getDescription(ATTACK_CROSSBOWMAN, 1) or (…, -1) yields
            // the reload text. Both branches return, so control never reaches the next case label.
            case SkillLibrary.SKILL.ATTACK_CROSSBOWMAN:
                if (num == 0) {
                    return TextManager.GetText("skill_base_atk_range_crossbowman_description");
                }
                else {
                    return TextManager.GetText("skill_base_atk_range_crossbowman_reload_description");
                }

            case SkillLibrary.SKILL.ATTACK_ALCHEMIST:
                return TextManager.GetText( "skill_base_atk_range_alchemist_description" );

            case SkillLibrary.SKILL.ATTACK_SCOUT:
                return TextManager.GetText( "skill_base_atk_range_scout_description" );

            case SkillLibrary.SKILL.ATTACK_MAGE:
                return TextManager.GetText( "skill_base_atk_range_wizard_description" );

            // The dark druid base attack shows the unsuffixed passive description key rather than
            // an attack-specific description.
            case SkillLibrary.SKILL.ATTACK_DARKDRUID:
                return TextManager.GetText( "skill_darkdruid_passive_description" );

            case SkillLibrary.SKILL.HERO_DEFUSING:
                return TextManager.GetText( "skill_hero_defusing_description" );

            case SkillLibrary.SKILL.HERO_SPIEL:
                return TextManager.GetText( "skill_hero_spiel_description" );

            case SkillLibrary.SKILL.HERO_DISGUISE:
                return TextManager.GetText( "skill_hero_disguise_description" );

            case SkillLibrary.SKILL.HERO_WATCHYOURSELF:
                return TextManager.GetText( "skill_hero_watchyourself_description" );

            case SkillLibrary.SKILL.HERO_ROYALATK:
                return TextManager.GetText( "skill_hero_royalatk_description" );

            case SkillLibrary.SKILL.HERO_MULTISHOT:
                // As in getName, the hero's multishot, protection and stun reuse the standard
                // bearer's multi-shot text, the shared protection text and the paladin's stun
                // text.
                return TextManager.GetText( "skill_standardbearer_multi_shot_description" );

            case SkillLibrary.SKILL.HERO_PROTECTION:
                return TextManager.GetText( "skill_protection_description" );

            case SkillLibrary.SKILL.HERO_STUN:
                return TextManager.GetText( "skill_paladin_stun_description" );

            case SkillLibrary.SKILL.SPEARMAN_IGNORE_ARMOR:
                return TextManager.GetText( "skill_spearman_ignorearmor_description" );

            case SkillLibrary.SKILL.SPEARMAN_KNOCKBACK:
                return TextManager.GetText( "skill_spearman_knockback_description" );

            case SkillLibrary.SKILL.SPEARMAN_BLEEDING:
                return TextManager.GetText( "skill_spearman_bleeding_description" );

            case SkillLibrary.SKILL.SPEARMAN_CONFUSE:
                return TextManager.GetText( "skill_spearman_confuse_description" );

            case SkillLibrary.SKILL.SPEARMAN_POWERATTACK:
                return TextManager.GetText( "skill_spearman_poweratk_description" );

            case SkillLibrary.SKILL.SPEARMAN_BREAKARMOR:
                // Break-armor descriptions for the spearman, paladin, crossbowman and standard
                // bearer all come from one shared "skill_breakarmor_description" key, though their
                // names use class-specific keys.
                return TextManager.GetText( "skill_breakarmor_description" );

            case SkillLibrary.SKILL.SPEARMAN_PROTECTION:
                return TextManager.GetText( "skill_protection_description" );

            case SkillLibrary.SKILL.PALADIN_STUNATTACK:
                return TextManager.GetText( "skill_paladin_stun_description" );

            case SkillLibrary.SKILL.PALADIN_TAUNT:
                return TextManager.GetText( "skill_paladin_taunt_description" );

            case SkillLibrary.SKILL.PALADIN_EARTHQUAKE:
                return TextManager.GetText( "skill_paladin_earthquake_description" );

            case SkillLibrary.SKILL.PALADIN_LIFE_ATTACK:
                return TextManager.GetText( "skill_paladin_lifeatk_description" );

            case SkillLibrary.SKILL.PALADIN_BREAK_ARMOR:
                return TextManager.GetText( "skill_breakarmor_description" );

            case SkillLibrary.SKILL.PALADIN_PROTECTION:
                return TextManager.GetText( "skill_protection_description" );

            case SkillLibrary.SKILL.ASSASSIN_MURDER:
                // The murder description is two localized strings joined by a single space,
                // fetched in this order on every call. Each part has to read correctly next to the
                // other in every language.
                return TextManager.GetText( "skill_assassin_murder_description" ) + " " + TextManager.GetText( "skill_assassin_murder_2" );

            case SkillLibrary.SKILL.ASSASSIN_KNIFE:
                return TextManager.GetText( "skill_assassin_knife_description" );

            case SkillLibrary.SKILL.ASSASSIN_STEAL:
                return TextManager.GetText( "skill_assassin_steal_description" );

            case SkillLibrary.SKILL.ASSASSIN_DASH:
                return TextManager.GetText( "skill_assassin_dash_description" );

            case SkillLibrary.SKILL.ASSASSIN_CRITICAL:
                return TextManager.GetText( "skill_assassin_critical_description" );

            case SkillLibrary.SKILL.ASSASSIN_STEALTH:
                // Stealth's description comes from "skill_guard_mod_assassin", which lines up with
                // its "skill_assassin_guard" icon rather than with its name key.
                return TextManager.GetText( "skill_guard_mod_assassin" );

            // Watchtower has two texts: num 0 gives the watchtower description and any other value
            // gives the unmount description. Callers using the one-argument overload always get
            // the first.
            case SkillLibrary.SKILL.ARCHER_WATCHTOWER:
                if (num == 0) {
                    return TextManager.GetText("skill_archer_watchtower_description");
                }
                else {
                    return TextManager.GetText("skill_archer_watchtower_unmount_description");
                }

            case SkillLibrary.SKILL.ARCHER_MULTISHOT:
                return TextManager.GetText( "skill_archer_multishot_description" );

            case SkillLibrary.SKILL.ARCHER_RAINARROW:
                return TextManager.GetText( "skill_archer_rainarrow_description" );

            case SkillLibrary.SKILL.ARCHER_BETTER_SHOT:
                return TextManager.GetText( "skill_archer_bettershot_description" );

            case SkillLibrary.SKILL.ARCHER_BLEEDING:
                return TextManager.GetText( "skill_archer_bleeding_description" );

            case SkillLibrary.SKILL.CROSSBOWMAN_CRIPPLING:
                return TextManager.GetText("skill_crossbowman_fastshot_description");

            case SkillLibrary.SKILL.CROSSBOWMAN_PIERCING:
                return TextManager.GetText("skill_crossbowman_percing_description");

            case SkillLibrary.SKILL.CROSSBOWMAN_DEADLY:
                return TextManager.GetText("skill_crossbowman_deadly_description");

            case SkillLibrary.SKILL.CROSSBOWMAN_IGNOREARMOR:
                return TextManager.GetText("skill_crossbowman_ignorearmor_description");

            case SkillLibrary.SKILL.CROSSBOWMAN_FAST_SHOT:
                return TextManager.GetText("skill_crossbowman_fastshot_description");

            case SkillLibrary.SKILL.CROSSBOWMAN_MULTISHOT:
                // The crossbowman's multishot shows the archer's multishot description, just as
                // the two share a name key in getName.
                return TextManager.GetText("skill_archer_multishot_description");

            case SkillLibrary.SKILL.CROSSBOWMAN_BREAKARMOR:
                return TextManager.GetText("skill_breakarmor_description");

            case SkillLibrary.SKILL.ALCHEMIST_KNOCKBACK:
                return TextManager.GetText( "skill_alchemist_knockback_description" );

            case SkillLibrary.SKILL.ALCHEMIST_POISON:
                return TextManager.GetText( "skill_alchemist_poison_description" );

            case SkillLibrary.SKILL.ALCHEMIST_DAZZLE:
                return TextManager.GetText( "skill_alchemist_dazzle_description" );

            case SkillLibrary.SKILL.ALCHEMIST_CONFUSE:
                return TextManager.GetText( "skill_alchemist_confuse_description" );

            case SkillLibrary.SKILL.ALCHEMIST_TRAP_BOMB:
                return TextManager.GetText( "skill_alchemist_trap_description" );

            case SkillLibrary.SKILL.ALCHEMIST_CRITICAL:
                // Alchemist and scout criticals reuse the archer's better-shot description, while
                // their names keep class-specific keys.
                return TextManager.GetText( "skill_archer_bettershot_description" );

            // ALCHEMIST_DASH and SCOUT_DASH reuse the assassin's dash description as well as its
            // name.
            case SkillLibrary.SKILL.ALCHEMIST_DASH:
                return TextManager.GetText( "skill_assassin_dash_description" );

            case SkillLibrary.SKILL.STANDARDBEARER_BEARER_DAMAGE:
                return TextManager.GetText( "skill_standardbearer_damage_description" );

            case SkillLibrary.SKILL.STANDARDBEARER_BEARER_PROT:
                return TextManager.GetText( "skill_standardbearer_prot_description" );

            case SkillLibrary.SKILL.STANDARDBEARER_BEARER_MOVE:
                return TextManager.GetText( "skill_standardbearer_move_description" );

            case SkillLibrary.SKILL.STANDARDBEARER_THROW_AXE:
                return TextManager.GetText( "skill_standardbearer_throwaxe_description" );

            case SkillLibrary.SKILL.STANDARDBEARER_BREAK_ARMOR:
                return TextManager.GetText( "skill_breakarmor_description" );

            case SkillLibrary.SKILL.STANDARDBEARER_MULTI_ATTACK:
                return TextManager.GetText( "skill_standardbearer_multi_shot_description" );

            case SkillLibrary.SKILL.STANDARDBEARER_PROTECTION:
                return TextManager.GetText( "skill_protection_description" );

            case SkillLibrary.SKILL.SCOUT_BOOMERANG_BLEEDING:
                return TextManager.GetText( "skill_scout_bleeding_description" );

            case SkillLibrary.SKILL.SCOUT_BOOMERANG_CRIPPLING:
                return TextManager.GetText( "skill_scout_crippling_description" );

            case SkillLibrary.SKILL.SCOUT_DAZZLE_TRAP:
                return TextManager.GetText( "skill_scout_dazzletrap_description" );

            case SkillLibrary.SKILL.SCOUT_TAUNT_TRAP:
                return TextManager.GetText( "skill_scout_taunttrap_description" );

            case SkillLibrary.SKILL.SCOUT_EAGLE:
                return TextManager.GetText( "skill_scout_eagle_description" );

            case SkillLibrary.SKILL.SCOUT_MULTISHOT:
                return TextManager.GetText( "skill_scout_multishot_description" );

            case SkillLibrary.SKILL.SCOUT_CRITICAL:
                return TextManager.GetText( "skill_archer_bettershot_description" );

            case SkillLibrary.SKILL.SCOUT_DASH:
                return TextManager.GetText( "skill_assassin_dash_description" );

            case SkillLibrary.SKILL.MAGE_CRIPPLING:
                return TextManager.GetText( "skill_wizard_crippling_description" );

            case SkillLibrary.SKILL.MAGE_CONFUSE:
                return TextManager.GetText( "skill_wizard_confuse_description" );

            case SkillLibrary.SKILL.MAGE_WALL:
                return TextManager.GetText( "skill_wizard_wall_description" );

            case SkillLibrary.SKILL.MAGE_TELEPORT:
                return TextManager.GetText( "skill_wizard_teleport_description" );

            case SkillLibrary.SKILL.MAGE_SHIELD:
                return TextManager.GetText( "skill_wizard_shield_description" );

            case SkillLibrary.SKILL.DARKDRUID_DRAIN:
                return TextManager.GetText( "skill_darkdruid_drain_description2" );

            case SkillLibrary.SKILL.DARKDRUID_PACT:
                return TextManager.GetText( "skill_darkdruid_pact_description2" );

            case SkillLibrary.SKILL.DARKDRUID_NOVA:
                return TextManager.GetText( "skill_darkdruid_death_nova_description2" );

            // Same empty-string fallback as getName, reached by WOLF_SPAWN_UNIT through VAMPIRE
            // and by undeclared values.
            default:
                return string.Empty;
        }
    }

    /// <summary>
    /// Defaults level to 1, whereas the text overloads default num to 0. A caller that counts
    /// levels from 0 must use the two-argument form.
    /// </summary>
    public static Skill get(SkillLibrary.SKILL id)
    {
        return get(id, 1);
    }

    /// <summary>
    /// Creates a new Skill subclass instance on every call, so two calls never return the same
    /// object. Every declared SKILL member, including the eleven from WOLF_SPAWN_UNIT on, has a
    /// case here. Only an integer cast to SKILL outside 0 to 121 leaves ret null. level is stored
    /// as given, with no range check.
    /// </summary>
    public static Skill get(SkillLibrary.SKILL id, int level)
    {
        Skill ret = null;
        switch (id)
        {
            // The eleven passive ids map one-to-one to passive classes, in the same order as the
            // enum.
            case SkillLibrary.SKILL.PASSIVE_HERO:
                ret = new SkillPassiveHero();
                break;

            case SkillLibrary.SKILL.PASSIVE_SPEARMAN:
                ret = new SkillPassiveSpearman();
                break;

            case SkillLibrary.SKILL.PASSIVE_PALADIN:
                ret = new SkillPassivePaladin();
                break;

            case SkillLibrary.SKILL.PASSIVE_ASSASSIN:
                ret = new SkillPassiveAssassin();
                break;
            case SkillLibrary.SKILL.PASSIVE_ARCHER:
                ret = new SkillPassiveArcher();
                break;
            case SkillLibrary.SKILL.PASSIVE_CROSSBOWMAN:
                ret = new SkillPassiveCrossbowman();
                break;
            case SkillLibrary.SKILL.PASSIVE_ALCHEMIST:
                ret = new SkillPassiveAlchemist();
                break;
            case SkillLibrary.SKILL.PASSIVE_STANDARDBEARER:
                ret = new SkillPassiveStandardBearer();
                break;
            case SkillLibrary.SKILL.PASSIVE_SCOUT:
                ret = new SkillPassiveScout();
                break;
            case SkillLibrary.SKILL.PASSIVE_MAGE:
                ret = new SkillPassiveMage();
                break;
            case SkillLibrary.SKILL.PASSIVE_DARKDRUID:
                ret = new SkillPassiveDarkDruid();
                break;
            // Unlike sprints, each class's rage gets its own Skill subclass, so rage behaviour can
            // differ per class even though getName and getDescription give every rage one text.
            case SkillLibrary.SKILL.HERO_RAGE:
                ret = new SkillHeroRage();
                break;
            case SkillLibrary.SKILL.SPEARMAN_RAGE:
                ret = new SkillSpearmanRage();
                break;
            case SkillLibrary.SKILL.PALADIN_RAGE:
                ret = new SkillPaladinRage();
                break;
            case SkillLibrary.SKILL.ASSASSIN_RAGE:
                ret = new SkillAssassinRage();
                break;
            case SkillLibrary.SKILL.ARCHER_RAGE:
                ret = new SkillArcherRage();
                break;
            case SkillLibrary.SKILL.CROSSBOWMAN_RAGE:
                ret = new SkillCrossbowmanRage();
                break;
            case SkillLibrary.SKILL.ALCHEMIST_RAGE:
                ret = new SkillAlchemistRage();
                break;
            case SkillLibrary.SKILL.STANDARDBEARER_RAGE:
                ret = new SkillStandardbearerRage();
                break;
            case SkillLibrary.SKILL.SCOUT_RAGE:
                ret = new SkillScoutRage();
                break;
            case SkillLibrary.SKILL.MAGE_RAGE:
                ret = new SkillMageRage();
                break;

            // Every class sprint builds the same SkillNeutralCharge type. The per-class difference
            // survives only in skillID, assigned below, and in getIcon's per-class icon.
            case SkillLibrary.SKILL.HERO_SPRINT:
            case SkillLibrary.SKILL.SPEARMAN_SPRINT:
            case SkillLibrary.SKILL.PALADIN_SPRINT:
            case SkillLibrary.SKILL.ASSASSIN_SPRINT:
            case SkillLibrary.SKILL.ARCHER_SPRINT:
            case SkillLibrary.SKILL.CROSSBOWMAN_SPRINT:
            case SkillLibrary.SKILL.ALCHEMIST_SPRINT:
            case SkillLibrary.SKILL.STANDARDBEARER_SPRINT:
            case SkillLibrary.SKILL.SCOUT_SPRINT:
            case SkillLibrary.SKILL.MAGE_SPRINT:
                ret = new SkillNeutralCharge();
                break;

            // Each class's base attack has its own Skill subclass, even where getName and
            // getDescription give several of them the same melee text.
            case SkillLibrary.SKILL.ATTACK_HERO:
                ret = new SkillAttackHero();
                break;

            case SkillLibrary.SKILL.ATTACK_SPEARMAN:
                ret = new SkillAttackSpearMan();
                break;

            case SkillLibrary.SKILL.ATTACK_PALADIN:
                ret = new SkillAttackPaladin();
                break;

            case SkillLibrary.SKILL.ATTACK_ASSASSIN:
                ret = new SkillAttackAssassin();
                break;

            case SkillLibrary.SKILL.ATTACK_ARCHER:
                ret = new SkillAttackArcher();
                break;

            case SkillLibrary.SKILL.ATTACK_CROSSBOWMAN:
                ret = new SkillAttackCrossBowman();
                break;

            case SkillLibrary.SKILL.ATTACK_ALCHEMIST:
                ret = new SkillAttackAlchemist();
                break;

            case SkillLibrary.SKILL.ATTACK_STANDARDBEARER:
                ret = new SkillAttackStandardBearer();
                break;

            case SkillLibrary.SKILL.ATTACK_SCOUT:
                ret = new SkillAttackScout();
                break;

            case SkillLibrary.SKILL.ATTACK_MAGE:
                ret = new SkillAttackMage();
                break;

            case SkillLibrary.SKILL.ATTACK_DARKDRUID:
                ret = new SkillAttackDarkDruid();
                break;

            case SkillLibrary.SKILL.HERO_DEFUSING:
                ret = new SkillHeroDefusing();
                break;

            case SkillLibrary.SKILL.HERO_SPIEL:
                ret = new SkillHeroSpiel();
                break;

            case SkillLibrary.SKILL.HERO_DISGUISE:
                ret = new SkillHeroDisguise();
                break;

            case SkillLibrary.SKILL.HERO_WATCHYOURSELF:
                ret = new SkillHeroWatchYourself();
                break;

            case SkillLibrary.SKILL.HERO_ROYALATK:
                ret = new SkillHeroRoyalAtk();
                break;

            case SkillLibrary.SKILL.HERO_MULTISHOT:
                ret = new SkillHeroMultiAttack();
                break;

            case SkillLibrary.SKILL.HERO_PROTECTION:
                ret = new SkillHeroProtection();
                break;

            case SkillLibrary.SKILL.HERO_STUN:
                ret = new SkillHeroStunAttack();
                break;

            case SkillLibrary.SKILL.SPEARMAN_IGNORE_ARMOR:
                ret = new SkillSpearManIgnoreArmor();
                break;

            case SkillLibrary.SKILL.SPEARMAN_KNOCKBACK:
                ret = new SkillSpearManKnockBack();
                break;

            case SkillLibrary.SKILL.SPEARMAN_BLEEDING:
                ret = new SkillSpearManBleeding();
                break;

            case SkillLibrary.SKILL.SPEARMAN_CONFUSE:
                ret = new SkillSpearManConfuse();
                break;

            case SkillLibrary.SKILL.SPEARMAN_POWERATTACK:
                ret = new SkillSpearManPowerAttack();
                break;

            case SkillLibrary.SKILL.SPEARMAN_BREAKARMOR:
                ret = new SkillSpearManBreakArmor();
                break;

            case SkillLibrary.SKILL.SPEARMAN_PROTECTION:
                ret = new SkillSpearManProtection();
                break;

            case SkillLibrary.SKILL.PALADIN_STUNATTACK:
                ret = new SkillPaladinStunAttack();
                break;

            case SkillLibrary.SKILL.PALADIN_TAUNT:
                ret = new SkillPaladinTaunt();
                break;

            case SkillLibrary.SKILL.PALADIN_EARTHQUAKE:
                ret = new SkillPaladinEarthquake();
                break;

            case SkillLibrary.SKILL.PALADIN_LIFE_ATTACK:
                ret = new SkillPaladinLifeAttack();
                break;

            case SkillLibrary.SKILL.PALADIN_BREAK_ARMOR:
                ret = new SkillPaladinBreakArmor();
                break;

            case SkillLibrary.SKILL.PALADIN_PROTECTION:
                ret = new SkillPaladinProtection();
                break;

            case SkillLibrary.SKILL.ASSASSIN_MURDER:
                ret = new SkillAssassinMurder();
                break;

            case SkillLibrary.SKILL.ASSASSIN_KNIFE:
                ret = new SkillAssassinKnife();
                break;

            case SkillLibrary.SKILL.ASSASSIN_STEAL:
                ret = new SkillAssassinSteal();
                break;

            case SkillLibrary.SKILL.ASSASSIN_DASH:
                ret = new SkillAssassinDash();
                break;

            case SkillLibrary.SKILL.ASSASSIN_CRITICAL:
                ret = new SkillAssassinCritical();
                break;

            case SkillLibrary.SKILL.ASSASSIN_STEALTH:
                ret = new SkillAssassinStealth();
                break;

            // ARCHER_WATCHTOWER is a single object here. The two variants exist only as two
            // descriptions chosen by num in getDescription.
            case SkillLibrary.SKILL.ARCHER_WATCHTOWER:
                ret = new SkillArcherWatchTower();
                break;

            case SkillLibrary.SKILL.ARCHER_MULTISHOT:
                ret = new SkillArcherMultiShot();
                break;

            case SkillLibrary.SKILL.ARCHER_RAINARROW:
                ret = new SkillArcherRainArrow();
                break;

            case SkillLibrary.SKILL.ARCHER_BETTER_SHOT:
                ret = new SkillArcherBetterShot();
                break;

            case SkillLibrary.SKILL.ARCHER_BLEEDING:
                ret = new SkillArcherBleeding();
                break;

            case SkillLibrary.SKILL.CROSSBOWMAN_CRIPPLING:
                ret = new SkillCrossBowmanCrippling();
                break;

            case SkillLibrary.SKILL.CROSSBOWMAN_PIERCING:
                ret = new SkillCrossBowmanPersing();
                break;

            case SkillLibrary.SKILL.CROSSBOWMAN_DEADLY:
                ret = new SkillCrossBowmanDeadly();
                break;

            case SkillLibrary.SKILL.CROSSBOWMAN_IGNOREARMOR:
                ret = new SkillCrossBowmanIgnoreArmor();
                break;

            case SkillLibrary.SKILL.CROSSBOWMAN_FAST_SHOT:
                ret = new SkillCrossBowmanFastShot();
                break;

            case SkillLibrary.SKILL.CROSSBOWMAN_MULTISHOT:
                ret = new SkillCrossBowmanMultiShot();
                break;

            case SkillLibrary.SKILL.CROSSBOWMAN_BREAKARMOR:
                ret = new SkillCrossBowmanBreakArmor();
                break;

            case SkillLibrary.SKILL.ALCHEMIST_KNOCKBACK:
                ret = new SkillAlchemistKnockBack();
                break;

            case SkillLibrary.SKILL.ALCHEMIST_POISON:
                ret = new SkillAlchemistPoison();
                break;

            case SkillLibrary.SKILL.ALCHEMIST_DAZZLE:
                ret = new SkillAlchemistDazzle();
                break;

            case SkillLibrary.SKILL.ALCHEMIST_CONFUSE:
                ret = new SkillAlchemistConfuse();
                break;

            case SkillLibrary.SKILL.ALCHEMIST_TRAP_BOMB:
                ret = new SkillAlchemistTrap();
                break;

            case SkillLibrary.SKILL.ALCHEMIST_CRITICAL:
                ret = new SkillAlchemistCritical();
                break;

            case SkillLibrary.SKILL.ALCHEMIST_DASH:
                ret = new SkillAlchemistDash();
                break;

            case SkillLibrary.SKILL.STANDARDBEARER_BEARER_DAMAGE:
                ret = new SkillStandardBearerDamage();
                break;

            case SkillLibrary.SKILL.STANDARDBEARER_BEARER_PROT:
                ret = new SkillStandardBearerProt();
                break;

            case SkillLibrary.SKILL.STANDARDBEARER_BEARER_MOVE:
                ret = new SkillStandardBearerMove();
                break;

            case SkillLibrary.SKILL.STANDARDBEARER_THROW_AXE:
                ret = new SkillStandardBearerThrowAxe();
                break;

            case SkillLibrary.SKILL.STANDARDBEARER_BREAK_ARMOR:
                ret = new SkillStandardBearerBreakArmor();
                break;

            case SkillLibrary.SKILL.STANDARDBEARER_MULTI_ATTACK:
                ret = new SkillStandardBearerMultiAttack();
                break;

            case SkillLibrary.SKILL.STANDARDBEARER_PROTECTION:
                ret = new SkillStandardBearerProtection();
                break;

            case SkillLibrary.SKILL.SCOUT_BOOMERANG_BLEEDING:
                ret = new SkillScoutBoomerangBleeding();
                break;

            case SkillLibrary.SKILL.SCOUT_BOOMERANG_CRIPPLING:
                ret = new SkillScoutBoomerangCripling();
                break;

            case SkillLibrary.SKILL.SCOUT_DAZZLE_TRAP:
                ret = new SkillScoutDazzleTrap();
                break;

            case SkillLibrary.SKILL.SCOUT_TAUNT_TRAP:
                ret = new SkillScoutTauntTrap();
                break;

            case SkillLibrary.SKILL.SCOUT_EAGLE:
                ret = new SkillScoutEagle();
                break;

            case SkillLibrary.SKILL.SCOUT_MULTISHOT:
                ret = new SkillScoutMultiShot();
                break;

            case SkillLibrary.SKILL.SCOUT_CRITICAL:
                ret = new SkillScoutCritical();
                break;

            case SkillLibrary.SKILL.SCOUT_DASH:
                ret = new SkillScoutDash();
                break;

            case SkillLibrary.SKILL.MAGE_CONFUSE:
                ret = new SkillMageConfuse();
                break;

            case SkillLibrary.SKILL.MAGE_CRIPPLING:
                ret = new SkillMageCrippling();
                break;

            case SkillLibrary.SKILL.MAGE_WALL:
                ret = new SkillMageWall();
                break;

            case SkillLibrary.SKILL.MAGE_TELEPORT:
                ret = new SkillMageTeleport();
                break;

            case SkillLibrary.SKILL.MAGE_SHIELD:
                ret = new SkillMageShield();
                break;

            case SkillLibrary.SKILL.DARKDRUID_DRAIN:
                ret = new SkillDarkDruidDrain();
                break;

            case SkillLibrary.SKILL.DARKDRUID_PACT:
                ret = new SkillDarkDruidPact();
                break;

            case SkillLibrary.SKILL.DARKDRUID_NOVA:
                ret = new SkillDarkDruidNova();
                break;

            // These ids have constructors here but no icon, name or description cases. Text
            // lookups for them return "skill_none" or an empty string.
            case SkillLibrary.SKILL.WOLF_SPAWN_UNIT:
                ret = new SkillWolfSpawn();
                break;

            case SkillLibrary.SKILL.CAPTAIN_HEAL_GROUP:
                ret = new SkillCaptainHeal();
                break;

            case SkillLibrary.SKILL.SHIELD_BARBARIAN_ARMOR:
                ret = new SkillShieldBarbarianArmor();
                break;

            case SkillLibrary.SKILL.WARLOCK_TELEPORT:
                ret = new SkillWarlockTP();
                break;

            case SkillLibrary.SKILL.EVILDUKE_ARMOR:
                ret = new SkillEvilDukeArmor();
                break;

            case SkillLibrary.SKILL.EVILDUKE_STEP2:
                ret = new SkillEvilDukeStep2();
                break;

            case SkillLibrary.SKILL.LORD_BARBARIAN_TAUNT:
                ret = new SkillLordBarbarianTaunt();
                break;

            case SkillLibrary.SKILL.DARK_PALADIN_ARMOR:
                ret = new SkillDarkPaladinArmor();
                break;

            case SkillLibrary.SKILL.PEASANT_TRANSFORM_ZOMBIE:
                ret = new SkillPeasanTransformZombie();
                break;

            case SkillLibrary.SKILL.SKELETON_KING_SPAWN:
                ret = new SkillSkeletonKing();
                break;

            case SkillLibrary.SKILL.VAMPIRE:
                ret = new SkillVampire();
                break;
        }

        // An undeclared id leaves ret null, and returning early avoids assigning fields on a null
        // reference. Callers of get must check the result for null.
        if (ret == null)
        {
            return ret;
        }

        // ID and level are assigned only after construction. A Skill constructor therefore runs
        // before either is set and sees the unassigned values; logic that depends on them has to
        // run later. Example: get(SKILL.MAGE_WALL, 3) yields a SkillMageWall with skillID
        // MAGE_WALL and skillLevel 3.
        ret.skillID = id;
        ret.skillLevel = level;

        return ret;
    }

    /// <summary>
    /// Fills values into text through StringUtils.Format. Any exception from that call is caught
    /// and discarded, and the text is returned exactly as passed in. A formatting problem never
    /// stops the caller, but the player may see the unfilled template.
    /// </summary>
    public static string parseText(string text, params object[] values)
    {
        try
        {
            // values is a params array, so a call with no extra arguments passes an empty array
            // and text still goes through Format.
            text = StringUtils.Format(text, values);
        }
        catch
        {
        }

        return text;
    }

    
    /// <summary>
    /// Maps a DISABLE_MSG reason to localized text through TextManager. Any integer cast outside
    /// the three members returns string.Empty, so callers can test for an empty result instead of
    /// catching an error.
    /// </summary>
    public static string getDisableMsg(SkillLibrary.DISABLE_MSG id)
    {
        switch (id)
        {
        case SkillLibrary.DISABLE_MSG.ALREADY_INVISIBLE:
            return TextManager.GetText("skill_notif_alreadyinvisible");

        case SkillLibrary.DISABLE_MSG.NEED_RELOAD:
            return TextManager.GetText("skill_notif_needreload");

        case SkillLibrary.DISABLE_MSG.OUT_OF_AMMO:
            return TextManager.GetText("skill_notif_noammos");

        default:
            return string.Empty;
        }
    }

    /// <summary>
    /// The class declares no instance fields and every lookup is static, so none of these methods
    /// needs this instance. The constructor body is empty.
    /// </summary>
    public SkillLibrary()
    {
    }

    /// <summary>
    /// Explicit values keep each reason's integer fixed even if members are reordered.
    /// </summary>
    public enum DISABLE_MSG
    {
        ALREADY_INVISIBLE = 0,
        NEED_RELOAD = 1,
        OUT_OF_AMMO = 2,
    }

    /// <summary>
    /// Each member has an explicit integer, so reordering lines keeps values, but changing a number
    /// changes what any integer cast back to SKILL means. Members are grouped: passives 0 to 10,
    /// base attacks 11 to 21, then one block per class from HERO_SPRINT (22) to DARKDRUID_NOVA
    /// (110), and finally 111 to 121 with no class prefix. Every class block except the dark
    /// druid's opens with its sprint and rage.
    /// </summary>
    public enum SKILL
    {
        PASSIVE_HERO = 0,
        PASSIVE_SPEARMAN = 1,
        PASSIVE_PALADIN = 2,
        PASSIVE_ASSASSIN = 3,
        PASSIVE_ARCHER = 4,
        PASSIVE_CROSSBOWMAN = 5,
        PASSIVE_ALCHEMIST = 6,
        PASSIVE_STANDARDBEARER = 7,
        PASSIVE_SCOUT = 8,
        PASSIVE_MAGE = 9,
        PASSIVE_DARKDRUID = 10,
        /// <summary>
        /// Base attacks keep the passive block's class order, so each ATTACK value is its class's
        /// PASSIVE value plus 11. For example, PASSIVE_SCOUT is 8 and ATTACK_SCOUT is 19.
        /// </summary>
        ATTACK_HERO = 11,
        ATTACK_SPEARMAN = 12,
        ATTACK_PALADIN = 13,
        ATTACK_ASSASSIN = 14,
        ATTACK_ARCHER = 15,
        ATTACK_CROSSBOWMAN = 16,
        ATTACK_ALCHEMIST = 17,
        ATTACK_STANDARDBEARER = 18,
        ATTACK_SCOUT = 19,
        ATTACK_MAGE = 20,
        ATTACK_DARKDRUID = 21,
        HERO_SPRINT = 22,
        HERO_RAGE = 23,
        HERO_DEFUSING = 24,
        HERO_SPIEL = 25,
        HERO_DISGUISE = 26,
        HERO_WATCHYOURSELF = 27,
        HERO_ROYALATK = 28,
        HERO_MULTISHOT = 29,
        HERO_STUN = 30,
        HERO_PROTECTION = 31,
        SPEARMAN_SPRINT = 32,
        SPEARMAN_RAGE = 33,
        SPEARMAN_IGNORE_ARMOR = 34,
        SPEARMAN_KNOCKBACK = 35,
        SPEARMAN_BLEEDING = 36,
        SPEARMAN_CONFUSE = 37,
        SPEARMAN_POWERATTACK = 38,
        SPEARMAN_BREAKARMOR = 39,
        SPEARMAN_PROTECTION = 40,
        PALADIN_SPRINT = 41,
        PALADIN_RAGE = 42,
        PALADIN_STUNATTACK = 43,
        PALADIN_TAUNT = 44,
        PALADIN_EARTHQUAKE = 45,
        PALADIN_LIFE_ATTACK = 46,
        PALADIN_BREAK_ARMOR = 47,
        PALADIN_PROTECTION = 48,
        ASSASSIN_SPRINT = 49,
        ASSASSIN_RAGE = 50,
        ASSASSIN_MURDER = 51,
        ASSASSIN_KNIFE = 52,
        ASSASSIN_STEAL = 53,
        ASSASSIN_DASH = 54,
        ASSASSIN_CRITICAL = 55,
        ASSASSIN_STEALTH = 56,
        ARCHER_SPRINT = 57,
        ARCHER_RAGE = 58,
        ARCHER_WATCHTOWER = 59,
        ARCHER_MULTISHOT = 60,
        ARCHER_RAINARROW = 61,
        ARCHER_BETTER_SHOT = 62,
        ARCHER_BLEEDING = 63,
        CROSSBOWMAN_SPRINT = 64,
        CROSSBOWMAN_RAGE = 65,
        CROSSBOWMAN_CRIPPLING = 66,
        CROSSBOWMAN_PIERCING = 67,
        CROSSBOWMAN_DEADLY = 68,
        CROSSBOWMAN_IGNOREARMOR = 69,
        CROSSBOWMAN_FAST_SHOT = 70,
        CROSSBOWMAN_MULTISHOT = 71,
        CROSSBOWMAN_BREAKARMOR = 72,
        ALCHEMIST_SPRINT = 73,
        ALCHEMIST_RAGE = 74,
        ALCHEMIST_KNOCKBACK = 75,
        ALCHEMIST_POISON = 76,
        ALCHEMIST_DAZZLE = 77,
        ALCHEMIST_CONFUSE = 78,
        ALCHEMIST_TRAP_BOMB = 79,
        ALCHEMIST_CRITICAL = 80,
        ALCHEMIST_DASH = 81,
        STANDARDBEARER_SPRINT = 82,
        STANDARDBEARER_RAGE = 83,
        STANDARDBEARER_MULTI_ATTACK = 84,
        STANDARDBEARER_BEARER_DAMAGE = 85,
        STANDARDBEARER_BEARER_PROT = 86,
        STANDARDBEARER_BEARER_MOVE = 87,
        STANDARDBEARER_THROW_AXE = 88,
        STANDARDBEARER_BREAK_ARMOR = 89,
        STANDARDBEARER_PROTECTION = 90,
        SCOUT_SPRINT = 91,
        SCOUT_RAGE = 92,
        SCOUT_BOOMERANG_BLEEDING = 93,
        SCOUT_BOOMERANG_CRIPPLING = 94,
        SCOUT_DAZZLE_TRAP = 95,
        SCOUT_TAUNT_TRAP = 96,
        SCOUT_EAGLE = 97,
        SCOUT_MULTISHOT = 98,
        SCOUT_CRITICAL = 99,
        SCOUT_DASH = 100,
        MAGE_SPRINT = 101,
        MAGE_RAGE = 102,
        MAGE_CONFUSE = 103,
        MAGE_CRIPPLING = 104,
        MAGE_WALL = 105,
        MAGE_TELEPORT = 106,
        MAGE_SHIELD = 107,
        /// <summary>
        /// The dark druid block holds only three actives, with no DARKDRUID_SPRINT or
        /// DARKDRUID_RAGE member. That is why the sprint and rage case groups above list ten
        /// classes.
        /// </summary>
        DARKDRUID_DRAIN = 108,
        DARKDRUID_PACT = 109,
        DARKDRUID_NOVA = 110,
        /// <summary>
        /// Values from here on get instances from get but fall to the defaults in getIcon, getName
        /// and getDescription.
        /// </summary>
        WOLF_SPAWN_UNIT = 111,
        CAPTAIN_HEAL_GROUP = 112,
        SHIELD_BARBARIAN_ARMOR = 113,
        WARLOCK_TELEPORT = 114,
        EVILDUKE_ARMOR = 115,
        EVILDUKE_STEP2 = 116,
        LORD_BARBARIAN_TAUNT = 117,
        DARK_PALADIN_ARMOR = 118,
        PEASANT_TRANSFORM_ZOMBIE = 119,
        SKELETON_KING_SPAWN = 120,
        VAMPIRE = 121,
    }
}
