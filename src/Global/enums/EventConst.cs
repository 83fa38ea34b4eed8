/// <summary>
/// Event constants: the keys and names of the analytics events (each is its own name), and the ids
/// of game events (the code shows no numbers for them: they are numbered in name order in a range
/// that no other event class uses).
/// </summary>
public class EventConst
{
	public const string chest_consume="chest_consume";
	
	public const string chest_reward="chest_reward";
	
	public const string consume_energy="consume_energy";
	
	public const string dig_bag="dig_bag";
	
	public const string dig_chain="dig_chain";
	
	public const string dig_hole="dig_hole";
	
	public const string dig_lattice_num="dig_lattice_num";
	
	public const string dig_reward="dig_reward";
	
	public const string dig_round="dig_round";
	
	public const string dig_round_times="dig_round_times";
	
	public const string dig_stone="dig_stone";
	
	public const string dig_treasure_open="dig_treasure_open";
	
	public const string dig_treasure_open_chest="dig_treasure_open_chest";
	
	public const string dig_treasure_play="dig_treasure_play";
	
	public const string dig_treasure_props_buy="dig_treasure_props_buy";
	
	public const string dig_treasure_stage_reward="dig_treasure_stage_reward";
	
	public const string is_props_use="is_props_use";
	
	public const string open_type="open_type";
	
	public const string pay_num="pay_num";
	
	public const string props_remain="props_remain";
	
	public const string props_type="props_type";
	
	public const string remain_energy="remain_energy";
	
	public const string reward_id="reward_id";
	
	public const string stage_num="stage_num";
	
	public const string total_time="total_time";
	
	public const int DIY_COLL_INTEGRAL_CHANGE=29801;
	
	public const int EventType_BuildingTask=29802;
	
	public const int LEAVE_MAIN_HALL=29803;
}
