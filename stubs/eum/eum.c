/*
 * Stand-in for the eum engineering-units library (eum.dll), which is not in this tree.
 * Written from the calls EUMWrapper in LANNOLOR.Solutions.Generic/src/Generic.cs makes,
 * over a small table of its own: the keys, texts and factors below are this file's, not eum's.
 * BOOL results are ints (0/1); string results point at static ANSI strings. A failed call
 * returns 0 and zeroes its out parameters.
 */
#include <string.h>

enum { LENGTH, VOLUME, FLOW, TEMPERATURE, TIME };

/* A unit converts to the base unit of its dimension as base = value * factor + offset. */
typedef struct { int key; const char *desc, *abbr; int dim; double factor, offset; } Unit;
typedef struct { int key; const char *desc; int units[4]; } Item;

/* Sorted by key, so eumGetNextUnit walks them in order. */
static const Unit units[] = {
	{ 1000, "meter",             "m",      LENGTH,      1.0,            0.0 },
	{ 1002, "millimeter",        "mm",     LENGTH,      0.001,          0.0 },
	{ 1004, "inch",              "in",     LENGTH,      0.0254,         0.0 },
	{ 1014, "feet",              "ft",     LENGTH,      0.3048,         0.0 },
	{ 1400, "second",            "sec",    TIME,        1.0,            0.0 },
	{ 1401, "hour",              "hour",   TIME,        3600.0,         0.0 },
	{ 1600, "meter^3",           "m^3",    VOLUME,      1.0,            0.0 },
	{ 1610, "feet^3",            "ft^3",   VOLUME,      0.028316846592, 0.0 },
	{ 1800, "meter^3/sec",       "m^3/s",  FLOW,        1.0,            0.0 },
	{ 1810, "feet^3/sec",        "ft^3/s", FLOW,        0.028316846592, 0.0 },
	{ 2800, "degree Celsius",    "deg C",  TEMPERATURE, 1.0,            0.0 },
	{ 2801, "degree Fahrenheit", "deg F",  TEMPERATURE, 5.0 / 9.0,      -160.0 / 9.0 },
};
#define NUNITS ((int)(sizeof units / sizeof units[0]))

/* Unit lists end at the first 0. */
static const Item items[] = {
	{ 100000, "Water Level", { 1000, 1014 } },
	{ 100001, "Discharge",   { 1800, 1810 } },
	{ 100004, "Rainfall",    { 1002, 1004 } },
	{ 100006, "Temperature", { 2800, 2801 } },
	{ 100009, "Volume",      { 1600, 1610 } },
	{ 100010, "Time",        { 1400, 1401 } },
};
#define NITEMS ((int)(sizeof items / sizeof items[0]))

/* A volume per time and the volume it integrates to. */
static const int flows[][2] = { { 1800, 1600 }, { 1810, 1610 } };
#define NFLOWS ((int)(sizeof flows / sizeof flows[0]))

static const Unit *unit(int key)
{
	for (int i = 0; i < NUNITS; i++)
		if (units[i].key == key) return &units[i];
	return 0;
}

static const Item *item(int key)
{
	for (int i = 0; i < NITEMS; i++)
		if (items[i].key == key) return &items[i];
	return 0;
}

static int unitCount(const Item *it)
{
	int n = 0;
	while (n < 4 && it->units[n]) n++;
	return n;
}

int eumGetItemTypeCount(void) { return NITEMS; }

int eumGetItemTypeSeq(int seq, int *itemKey, const char **desc)
{
	*itemKey = 0; *desc = 0;
	if (seq < 1 || seq > NITEMS) return 0;
	*itemKey = items[seq - 1].key;
	*desc = items[seq - 1].desc;
	return 1;
}

int eumGetItemUnitCount(int itemKey)
{
	const Item *it = item(itemKey);
	return it ? unitCount(it) : 0;
}

int eumGetItemUnitSeq(int itemKey, int seq, int *unitKey, const char **desc)
{
	const Item *it = item(itemKey);
	*unitKey = 0; *desc = 0;
	if (!it || seq < 1 || seq > unitCount(it)) return 0;
	*unitKey = it->units[seq - 1];
	*desc = unit(*unitKey)->desc;
	return 1;
}

int eumGetUnitAbbreviation(int unitKey, const char **abbr)
{
	const Unit *u = unit(unitKey);
	*abbr = 0;
	if (!u) return 0;
	*abbr = u->abbr;
	return 1;
}

/* The unit's description. */
int eumGetUnitKey(int unitKey, const char **desc)
{
	const Unit *u = unit(unitKey);
	*desc = 0;
	if (!u) return 0;
	*desc = u->desc;
	return 1;
}

/* The key of the unit with this description. */
int eumGetUnitTag(const char *desc, int *unitKey)
{
	*unitKey = 0;
	for (int i = 0; desc && i < NUNITS; i++)
		if (strcmp(units[i].desc, desc) == 0) { *unitKey = units[i].key; return 1; }
	return 0;
}

/* The key of the unit with this description among the item's units. */
int eumGetItemUnitTag(int itemKey, const char *desc, int *unitKey)
{
	const Item *it = item(itemKey);
	*unitKey = 0;
	for (int i = 0; it && desc && i < unitCount(it); i++)
		if (strcmp(unit(it->units[i])->desc, desc) == 0) { *unitKey = it->units[i]; return 1; }
	return 0;
}

/* The unit with the smallest key above preUnitKey; 0 starts the walk. */
int eumGetNextUnit(int preUnitKey, int *unitKey, const char **desc)
{
	*unitKey = 0; *desc = 0;
	for (int i = 0; i < NUNITS; i++)
		if (units[i].key > preUnitKey) { *unitKey = units[i].key; *desc = units[i].desc; return 1; }
	return 0;
}

int eumConvertUnit(int fromKey, double fromValue, int toKey, double *toValue)
{
	const Unit *f = unit(fromKey), *t = unit(toKey);
	*toValue = 0;
	if (!f || !t || f->dim != t->dim) return 0;
	*toValue = (fromValue * f->factor + f->offset - t->offset) / t->factor;
	return 1;
}

/* Rate of a volume unit per time unit: d(m^3)/d(hour) gives m^3/s with factor 1/3600. */
int eumUnitGetDerivationFactor(int unitKey, int refUnitKey, int *resultKey, int *remainderKey, double *factor)
{
	const Unit *t = unit(refUnitKey);
	*resultKey = *remainderKey = 0; *factor = 0;
	for (int i = 0; t && t->dim == TIME && i < NFLOWS; i++)
		if (flows[i][1] == unitKey) {
			*resultKey = flows[i][0]; *factor = 1.0 / t->factor;
			return 1;
		}
	return 0;
}

/* Volume of a volume-per-time unit over a time unit: m^3/s over an hour gives m^3 with factor 3600. */
int eumUnitGetIntegrationFactor(int unitKey, int refUnitKey, int *resultKey, int *remainderKey, double *factor)
{
	const Unit *t = unit(refUnitKey);
	*resultKey = *remainderKey = 0; *factor = 0;
	for (int i = 0; t && t->dim == TIME && i < NFLOWS; i++)
		if (flows[i][0] == unitKey) {
			*resultKey = flows[i][1]; *factor = t->factor;
			return 1;
		}
	return 0;
}
