/* Stand-in for the native motion-control driver (the library's embedded tlmc_xa_native.dll) and
 * for the devices it talks to. It exports every TLMC_* function that the library calls through
 * 002_ThorlabsMotionControlXA/src/Private/NativeFunctions.cs, with the C signatures, Pack=1
 * structs, callbacks and string formats that the library marshals. The devices are plain
 * simulations made by TLMC_CreateSimulation("<PartNumber> <SerialNumber>"): each keeps its own
 * state; moves, homing and zeroing complete at once, except continuous moves, which run until
 * Stop; what is set is kept and read back; status items are computed from that state and every
 * change is announced with StatusItemChanged (50), a piezo's also with PiezoStatusChanged (36),
 * every setting change with SettingItemChanged (51). An export that a device of its kind would not
 * have answers FunctionNotSupported.
 * Build: see stubs/build.sh. */
#define _GNU_SOURCE
#include <math.h>
#include <pthread.h>
#include <stdarg.h>
#include <stddef.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>
#include <time.h>

#define API __attribute__((visibility("default"))) uint16_t

/* ResultCode values the stand-in answers (Private/ResultCode.cs). */
enum { OK = 0, NOTSUP = 1, NOTFOUND = 2, TIMEOUT = 4, ALREADY = 7, STARTREQ = 8, BADHANDLE = 11, BADARG = 12,
       READONLY = 13, NOHANDLES = 20, PRODUNSUP = 23, SIMERR = 24, PRODNOTSET = 25 };

/* DeviceType values (CommonEnums.cs), and masks of them that say which kinds have an export. */
enum { BBD, BBDC, BPC1, BPC, BPCC, BSC, BSCC, KBD, KDC, KPZ, KST1, KST, TBD, LTS, BSC4C, BSC1, BSC14, KPC };
#define T(x) (1u << (x))
#define ALL 0x3FFFFu
#define BASE (T(BBD) | T(BPC) | T(BSC))            /* rack base units */
#define CHAN (ALL & ~BASE)                         /* everything that drives an axis */
#define STEP (T(BSCC) | T(BSC4C) | T(BSC1) | T(BSC14)) /* benchtop stepper channels */
#define KSTX (T(KST) | T(KST1))                    /* stepper cubes */
#define BL (T(BBDC) | T(KBD) | T(TBD))             /* brushless motor channels */
#define KCM (KSTX | T(KDC) | T(KBD))               /* motor cubes with a knob/joystick and trigger ports */
#define MOT (STEP | KSTX | BL | T(KDC) | T(LTS))   /* motion controllers */
#define PZ (T(BPC1) | T(BPCC) | T(KPC))            /* piezo channels with a strain-gauge position loop */
#define PZA (PZ | T(KPZ))                          /* every piezo channel */
#define BPCX (T(BPC1) | T(BPCC))

#pragma pack(push, 1)
typedef union { uint8_t b[24]; int64_t i; } Value;
typedef struct { uint8_t Family; uint32_t DeviceType; char PartNumber[8], Device[64], Transport[128], ParentDevice[64], DeviceTypeDescription[256]; } DeviceInfo;
typedef struct { uint8_t Minor, Interim, Major, Reserved; } FirmwareVersion;
typedef struct { uint32_t SerialNumber; char PartNumber[8]; uint16_t Type; FirmwareVersion Firmware; char Notes[48]; uint8_t DeviceDependantData[12]; uint16_t HardwareVersion, ModificationState, NumChannels; } HardwareInfo;
typedef struct { uint8_t ValueType, IsValueSet; Value CurrentValue; uint16_t ScaleType, UnitType; char Name[128], DisplayName[128]; uint8_t IsReadOnly, HasDiscreteValues, HasMinimum, HasMaximum; Value MinimumValue, MaximumValue; } Setting;
typedef struct { int32_t Id; uint8_t ValueType; Value Value; } StatusItem;
typedef struct { int32_t NotificationId; void *Data; } Notification;
typedef struct { uint16_t Count; void *Ids; } StatusItemChangedData;
typedef struct { char ProductName[64], PartNumber[16]; uint16_t AxisType, MovementType, UnitType; double DistanceScaleFactor, VelocityScaleFactor, AccelerationScaleFactor, MinPosition, MaxPosition, MaxVelocity, MaxAcceleration; } ConnectedProductInfo;
typedef struct { uint16_t MessageId, Code; char Notes[64]; } RichResponse;
typedef struct { int32_t Position; int16_t Velocity, MotorCurrent; uint32_t StatusBits; } UniversalStatus;
typedef struct { int32_t Position, EncoderCount; uint32_t StatusBits; } StepperStatus;
typedef struct { int16_t OutputVoltage, Position; uint32_t StatusBits; } PiezoStatus;
typedef struct { uint32_t MinVelocity, Acceleration, MaxVelocity; } VelocityParams;
typedef struct { uint16_t Mode; uint32_t StepSize, MinVelocity, Acceleration, MaxVelocity; uint16_t StopMode; } JogParams;
typedef struct { uint16_t Direction, LimitSwitch; uint32_t Velocity; int32_t OffsetDistance; } HomeParams;
typedef struct { uint16_t ClockwiseHardLimitOperatingMode, CounterclockwiseHardLimitOperatingMode; int32_t ClockwiseSoftLimit, CounterclockwiseSoftLimit; uint16_t SoftwareLimitMode; } LimitSwitchParams;
typedef struct { uint16_t ProductId, AxisId; char PartNumber[16]; uint32_t SerialNumber, CountsPerUnit; int32_t MinPosition, MaxPosition; uint32_t MaxAcceleration, MaxDeceleration, MaxVelocity; uint16_t GearboxRatio; uint8_t Reserved[22]; } StageAxisParams;
typedef struct { uint16_t MaxOutputVoltage, VoltageLimit; } MaxOutputVoltageParams;
typedef struct { uint16_t VoltageLimit, AnalogInputSource, FilterCutOffFrequency, VoltageRange, ForceSense, StrainGaugeOption; uint8_t Reserved[4]; } KpcIoSettingsParams;
typedef struct { uint16_t JoystickMode, JoystickGear, JoystickVoltageStepSize, JoystickPositionStepSize, JoystickDirectionSense, PresetVoltage1, PresetVoltage2, PresetPosition1, PresetPosition2, DisplayBrightness, DisplayTimeout, DisplayDimLevel; uint8_t Reserved[8]; } KpcMmiParams;
typedef struct { uint16_t OpenLoopSlewRate, ClosedLoopSlewRate; } SlewRateParams;
typedef struct { uint16_t Source; } OutputVoltageControlSourceParams;
typedef struct { uint16_t Index; int16_t Voltage; } OutputWaveformLookupTableSample;
/* Blocks the devices only keep and hand back, sized as the library's Structs. */
#define BLOB(name, size) typedef struct { uint8_t b[size]; } name
BLOB(GeneralMoveParams, 4); BLOB(PowerParams, 4); BLOB(MoveAbsoluteParams, 4); BLOB(MoveRelativeParams, 4); BLOB(DcPidParams, 18);
BLOB(CurrentLoopParams, 12); BLOB(PositionLoopParams, 22); BLOB(PotentiometerParams, 24); BLOB(ButtonParams, 14);
BLOB(JoystickParams, 18); BLOB(KcubeMmiParams, 34); BLOB(KcubePositionTriggerParams, 44); BLOB(KcubeIoTriggerParams, 20);
BLOB(LcdDisplayParams, 28); BLOB(LcdMoveParams, 48); BLOB(IoConfigurationParams, 4); BLOB(IoTriggerParams, 50);
BLOB(AnalogMonitorConfigurationParams, 12); BLOB(StepperLoopParams, 34); BLOB(MotorOutputParams, 12);
BLOB(TrackSettleParams, 10); BLOB(ProfileModeParams, 10); BLOB(TriggerParamsForDcBrushless, 1);
BLOB(TriggerParamsForStepper, 1); BLOB(KpcIoTriggerParams, 30); BLOB(PZ_PositionLoopParams, 4);
BLOB(OutputWaveformParams, 28); BLOB(AdcInputs, 4);
#pragma pack(pop)
_Static_assert(sizeof(DeviceInfo) == 525 && sizeof(HardwareInfo) == 84 && sizeof(Setting) == 338 && sizeof(StatusItem) == 29
               && sizeof(ConnectedProductInfo) == 142 && sizeof(StageAxisParams) == 72
               && sizeof(JogParams) == 20 && sizeof(KpcMmiParams) == 32 && sizeof(Notification) == 4 + sizeof(void *), "layout");

typedef void (*DeviceListChangeHandler)(uint8_t change, DeviceInfo *info, uintptr_t userData);
typedef void (*LoggingHandler)(const uint8_t *buffer, uintptr_t length, uintptr_t userData);
typedef void (*NotificationHandler)(Notification *notification, uintptr_t userData);
typedef void (*PacketHandler)(const uint8_t *buffer, uintptr_t length, uintptr_t userData);

/* The products a simulation can be made of. A base unit lists nch logical channels of chtype.
 * cpu is the controller's device units per mm (and per mm/s, per mm/s^2); travel, vmax and amax
 * are what its axis reaches with no connected product set. */
typedef struct { const char *part; uint8_t type, nch, chtype; const char *desc; double cpu, travel, vmax, amax; } Kind;
static const Kind KINDS[] = {
    {"BBD301", BBD, 1, BBDC, "Brushless DC Motor Controller", 20000, 100, 250, 2500},
    {"BBD302", BBD, 2, BBDC, "Brushless DC Motor Controller", 20000, 100, 250, 2500},
    {"BBD303", BBD, 3, BBDC, "Brushless DC Motor Controller", 20000, 100, 250, 2500},
    {"BPC301", BPC1, 0, 0, "Piezo Controller"},
    {"BPC302", BPC, 2, BPCC, "Piezo Controller"},
    {"BPC303", BPC, 3, BPCC, "Piezo Controller"},
    {"BSC201", BSC1, 0, 0, "Stepper Motor Controller", 20000, 25, 2.5, 5},
    {"BSC202", BSC, 2, BSCC, "Stepper Motor Controller", 20000, 25, 2.5, 5},
    {"BSC203", BSC, 3, BSCC, "Stepper Motor Controller", 20000, 25, 2.5, 5},
    {"BSC201V4", BSC14, 0, 0, "Stepper Motor Controller", 20000, 25, 2.5, 5},
    {"BSC202V4", BSC, 2, BSC4C, "Stepper Motor Controller", 20000, 25, 2.5, 5},
    {"BSC203V4", BSC, 3, BSC4C, "Stepper Motor Controller", 20000, 25, 2.5, 5},
    {"KBD101", KBD, 0, 0, "Brushless DC Motor K-Cube", 20000, 100, 250, 2500},
    {"KDC101", KDC, 0, 0, "DC Servo Motor K-Cube", 30000, 25, 2, 4},
    {"KPZ101", KPZ, 0, 0, "Piezo K-Cube"},
    {"KPC101", KPC, 0, 0, "Piezo K-Cube with Strain Gauge Reader"},
    {"KST101", KST1, 0, 0, "Stepper Motor K-Cube", 20000, 25, 2.5, 5},
    {"KST201", KST, 0, 0, "Stepper Motor K-Cube", 20000, 25, 2.5, 5},
    {"TBD001", TBD, 0, 0, "Brushless DC Motor T-Cube", 20000, 100, 250, 2500},
    {"LTS150", LTS, 0, 0, "Linear Translation Stage", 40000, 150, 50, 50},
    {"LTS300", LTS, 0, 0, "Linear Translation Stage", 40000, 300, 50, 50},
};

/* Connected products (stages and actuators) and the device kinds they fit. An integrated stage
 * supports only itself and has it set from the start; the others start with none set. */
static const struct { const char *name; uint32_t mask; double travel; uint8_t rotational; } PRODUCTS[] = {
    {"MTS25Z8", T(KDC), 25}, {"MTS50Z8", T(KDC), 50}, {"MTS100Z8", T(KDC), 100}, {"CR1Z7", T(KDC), 360, 1},
    {"DRV013 25mm", STEP | KSTX, 25}, {"DRV014 50mm", STEP | KSTX, 50}, {"LNR502", STEP | KSTX, 50}, {"HDR50", STEP | KSTX, 360, 1},
    {"DDS100", BL, 100}, {"DDS220", BL, 220}, {"DDS300", BL, 300}, {"DDR100", BL, 360, 1},
    {"LTS150", T(LTS), 150}, {"LTS300", T(LTS), 300},
};
#define NPRODUCTS (int)(sizeof PRODUCTS / sizeof *PRODUCTS)

#define NK 5      /* keys of keyed blocks: scenario, port or monitor number */
#define LUTN 8000 /* output waveform lookup-table samples; nothing reads them back, so none are kept */
/* What PersistParams saves, LoadParams reads back and RestoreFactoryDefaults resets. */
typedef struct {
    VelocityParams vel; JogParams jog; HomeParams home; LimitSwitchParams lim; int32_t backlash, absPos, relDist;
    uint16_t bow; PowerParams power; StageAxisParams axis; DcPidParams pid; CurrentLoopParams cloop[NK];
    PositionLoopParams ploop[NK]; PotentiometerParams pot; ButtonParams button; JoystickParams joy; KcubeMmiParams kmmi;
    KcubePositionTriggerParams kpos; KcubeIoTriggerParams kio; LcdDisplayParams lcd; LcdMoveParams lcdmove;
    IoConfigurationParams ioconf[NK]; IoTriggerParams iotrig; AnalogMonitorConfigurationParams amon[NK];
    uint16_t auxmode[NK]; StepperLoopParams sloop; MotorOutputParams mout; TrackSettleParams settle; ProfileModeParams prof;
    TriggerParamsForDcBrushless trigdcb; TriggerParamsForStepper trigst; MaxOutputVoltageParams maxv;
    KpcIoSettingsParams kpcio; KpcIoTriggerParams kpctrig; KpcMmiParams kpcmmi; SlewRateParams slew;
    PZ_PositionLoopParams pzloop; OutputVoltageControlSourceParams vsrc; OutputWaveformParams wave; uint16_t maxTravel;
} Params;

#define MAXSI 32
#define MAXSET 40
typedef struct {
    int used, ch;                 /* ch: channel number of a logical channel, else 0 */
    const Kind *k; uint8_t type; uint32_t serial; char id[64], parent[64];
    uint8_t enabled, homed, homing, zeroed, zeroing, disconnected, calib, waveform, productSet;
    uint8_t pzmode, dout, mmilock, ioTriggerArmed;
    int8_t dir, hit;              /* direction of the move under way; hard limit reached (+1 cw, -1 ccw) */
    uint8_t cont, jog;            /* the move runs until Stop; the move is a jog */
    int32_t pos, pos0, enc; double t0;
    int16_t volt, pzpos; uint16_t auxsw; uint32_t din; AdcInputs adc;
    ConnectedProductInfo cpi; RichResponse rich;
    Params p, saved;
    int64_t snap[MAXSI], ssnap[MAXSET]; /* last values announced */
} Dev;

typedef struct { uint32_t id; int dev; NotificationHandler notify; uintptr_t notifyData; PacketHandler packet; uintptr_t packetData; } Handle;

#define MAXD 64
#define MAXH 256
static Dev D[MAXD];
static Handle H[MAXH];
static uint32_t nextHandle = 1;
static int started, delivering;
static struct { DeviceListChangeHandler fn; uintptr_t data; } listHandlers[8];
static struct { LoggingHandler fn; uint16_t level; uint32_t filter; uintptr_t data; } logHandlers[32];
static pthread_mutex_t L = PTHREAD_RECURSIVE_MUTEX_INITIALIZER_NP;

static void lock(void) { pthread_mutex_lock(&L); }
static uint16_t unlock(uint16_t rc) { pthread_mutex_unlock(&L); return rc; }
static int has(const Dev *d, uint32_t mask) { return (T(d->type) & mask) != 0; }
/* Fixed-size text fields: the C# side reads up to the first NUL or the field's end. */
static void copy(char *dst, size_t n, const char *src)
{
    size_t l = strnlen(src, n);
    memcpy(dst, src, l);
    if (l < n)
        dst[l] = 0;
}

/* ---- logging: JSON items with timestamp, level, category and message; all at Information (5) ---- */
static void say(uint32_t category, const char *fmt, ...)
{
    char msg[512], esc[1024], json[1400], stamp[40], *o = esc;
    va_list a;
    va_start(a, fmt);
    vsnprintf(msg, sizeof msg, fmt, a);
    va_end(a);
    for (const unsigned char *s = (const unsigned char *)msg; *s && o < esc + sizeof esc - 8; s++)
        o += *s == '"' || *s == '\\' ? sprintf(o, "\\%c", *s) : *s < 0x20 ? sprintf(o, "\\u%04x", *s) : (*o = *s, 1);
    *o = 0;
    struct timespec t;
    struct tm tm;
    clock_gettime(CLOCK_REALTIME, &t);
    gmtime_r(&t.tv_sec, &tm);
    size_t n = strftime(stamp, sizeof stamp, "%Y-%m-%dT%H:%M:%S", &tm);
    snprintf(stamp + n, sizeof stamp - n, ".%03ldZ", t.tv_nsec / 1000000);
    const char *cat = category == 1 ? "User" : category == 4 ? "Communication" : "NativeApi";
    n = snprintf(json, sizeof json, "{\"timestamp\": \"%s\", \"level\": \"Information\", \"category\": \"%s\", \"message\": \"%s\"}",
                 stamp, cat, esc);
    for (int i = 0; i < 32; i++)
        if (logHandlers[i].fn && (logHandlers[i].filter & category) && logHandlers[i].level >= 5)
            logHandlers[i].fn((const uint8_t *)json, n, logHandlers[i].data);
}

/* ---- units: device units per physical unit, for each ScaleType ---- */
static int scale(const Dev *d, unsigned measure, uint16_t *unit, double *s)
{
    const ConnectedProductInfo *c = &d->cpi;
    double volts = d->type == KPC ? d->p.kpcio.VoltageRange : d->p.maxv.MaxOutputVoltage / 10.0;
    int piezo = has(d, PZA);
    switch (measure) {
    case 0: *unit = 0, *s = 1; break;                                                          /* None */
    case 1: *unit = piezo ? 5 : c->UnitType, *s = piezo ? 32767 / (d->p.maxTravel / 10.0) : c->DistanceScaleFactor; break;
    case 2: *unit = c->UnitType, *s = c->VelocityScaleFactor; break;                           /* Velocity */
    case 3: case 7: *unit = c->UnitType, *s = c->AccelerationScaleFactor; break;               /* (De)celeration */
    case 8: *unit = 12, *s = c->AccelerationScaleFactor; break;                                /* Jerk */
    case 4: *unit = 6, *s = 32767 / volts; break;                                              /* Voltage */
    case 13: *unit = 6, *s = 10; break;                                                        /* RescaledVoltage, 0.1 V */
    case 14: *unit = 5, *s = 10; break;                                                        /* RescaledDistance, 0.1 um */
    case 5: case 9: *unit = 13, *s = 1; break;                                                 /* Brightness, proportion: % */
    case 12: *unit = 13, *s = 32767 / 100.0; break;                                            /* NormalizedStrainGauge */
    case 6: *unit = 15, *s = 1; break;                                                         /* Time: ms */
    case 10: *unit = 14, *s = 1; break;                                                        /* SlewRate: V/ms */
    case 11: *unit = 17, *s = 1000; break;                                                     /* Force: mN */
    default: return BADARG;
    }
    return *s > 0 && isfinite(*s) ? OK : BADARG;
}

/* ---- status items: the ids each kind reports, computed from its state ---- */
static const struct { uint8_t id, isInt; uint32_t mask, universalBit, stepperBit, piezoBit; } SI[] = {
    {9, 0, CHAN, 0x100}, {21, 0, CHAN, 0x80000000, 0x80000000, 0x80000000}, {54, 0, CHAN, 0x2000}, {0, 0, CHAN, 0x20000000, 0, 0x20000000},
    {24, 0, CHAN, 0x40000000}, {56, 1, CHAN}, {51, 1, MOT | PZ}, {57, 1, MOT}, {26, 0, MOT, 0x200, 0x200}, {28, 0, MOT, 0x400, 0x400},
    {44, 0, MOT, 0x10, 0x10}, {45, 0, MOT, 0x20, 0x20}, {40, 0, MOT, 0x40, 0x40}, {41, 0, MOT, 0x80, 0x80},
    {5, 0, MOT, 0x1, 0x1}, {6, 0, MOT, 0x2, 0x2}, {7, 0, MOT, 0x4}, {10, 0, MOT, 0x8}, {22, 1, STEP | KSTX | T(LTS)}, {42, 1, BL | T(KDC)},
    {46, 1, PZA}, {1, 0, PZA, 0, 0, 0x1}, {11, 0, PZ, 0, 0, 0x400}, {25, 0, PZ, 0, 0, 0x100}, {59, 0, PZ, 0, 0, 0x10}, {60, 0, PZ, 0, 0, 0x20},
};
#define NSI (int)(sizeof SI / sizeof *SI)
_Static_assert(NSI <= MAXSI, "status items");

static uint32_t speed(const Dev *d) { return d->jog ? d->p.jog.MaxVelocity : d->p.vel.MaxVelocity; }

static int64_t status(const Dev *d, int id)
{
    int moving = d->dir != 0;
    switch (id) {
    case 0: return moving || d->homing || d->waveform;                    /* Active */
    case 1: return 1;                                                     /* ActuatorConnected */
    case 5: return d->hit > 0;
    case 6: return d->hit < 0;
    case 7: return d->pos > d->p.lim.ClockwiseSoftLimit;
    case 10: return d->pos < d->p.lim.CounterclockwiseSoftLimit;
    case 9: return !d->disconnected;
    case 11: return d->pzmode == 2 || d->pzmode == 4;                     /* ClosedLoopPositionControl */
    case 21: return d->enabled == 1;
    case 22: return d->enc;
    case 25: return d->p.maxTravel > 0;                                   /* ExternalStrainGaugeConnected */
    case 26: return d->homing;
    case 28: return d->homed;
    case 40: return d->jog && d->dir > 0;
    case 41: return d->jog && d->dir < 0;
    case 44: return !d->jog && d->dir > 0;
    case 45: return !d->jog && d->dir < 0;
    case 46: return d->volt;
    case 51: return has(d, PZA) ? d->pzpos : d->pos;
    case 54: return d->enabled == 1 && !moving && !d->homing && !d->zeroing; /* Settled */
    case 57: return d->dir * (int64_t)speed(d);
    case 59: return d->zeroed;
    case 60: return d->zeroing;
    default: return 0;                                                    /* Error, UnrecognisedError, MotorCurrent (no load): none */
    }
}

static uint32_t statusBits(const Dev *d, int column)
{
    uint32_t bits = 0;
    for (int i = 0; i < NSI; i++) {
        uint32_t b = column == 0 ? SI[i].universalBit : column == 1 ? SI[i].stepperBit : SI[i].piezoBit;
        if (b && status(d, SI[i].id))
            bits |= b;
    }
    return bits;
}

/* ---- settings: each one names a field of the device, so blocks and settings stay one ---- */
/* nid: the notification the field's parameter block raises when it changes (0: none given) */
typedef struct { const char *name, *display; uint32_t mask; uint32_t off; int8_t width; uint8_t scaleType, readOnly; const char *discrete; uint8_t nid; } SettingDef;
#define F(f) offsetof(Dev, f)
static const SettingDef S[] = {
    {"hardware.serialNumber", "Hardware/Serial Number", ALL, F(serial), 4, 0, 1},
    {"move.maxVelocity", "Move/Maximum Velocity", MOT, F(p.vel.MaxVelocity), 4, 2},
    {"move.acceleration", "Move/Acceleration", MOT, F(p.vel.Acceleration), 4, 3},
    {"move.backlashDistance", "Move/Backlash Distance", MOT, F(p.backlash), -4, 1},
    {"jog.mode", "Jog/Mode", MOT, F(p.jog.Mode), 2, 0, 0, "{\"Continuous\": 1, \"SingleStep\": 2}"},
    {"jog.stepSize", "Jog/Step Size", MOT, F(p.jog.StepSize), 4, 1},
    {"jog.maxVelocity", "Jog/Maximum Velocity", MOT, F(p.jog.MaxVelocity), 4, 2},
    {"jog.acceleration", "Jog/Acceleration", MOT, F(p.jog.Acceleration), 4, 3},
    {"jog.stopMode", "Jog/Stop Mode", MOT, F(p.jog.StopMode), 2, 0, 0, "{\"Immediate\": 1, \"Profiled\": 2}"},
    {"home.velocity", "Home/Velocity", MOT, F(p.home.Velocity), 4, 2},
    {"home.offsetDistance", "Home/Offset Distance", MOT, F(p.home.OffsetDistance), -4, 1},
    {"limits.clockwiseSoftLimit", "Limits/Clockwise Soft Limit", MOT, F(p.lim.ClockwiseSoftLimit), -4, 1},
    {"limits.counterclockwiseSoftLimit", "Limits/Counterclockwise Soft Limit", MOT, F(p.lim.CounterclockwiseSoftLimit), -4, 1},
    {"travelRange.maximumTravel", "Travel Range/Maximum Travel", PZ, F(p.maxTravel), 2, 14, .nid = 28},
    {"outputVoltage.controlSource", "Output Voltage/Control Source", PZA, F(p.vsrc.Source), 2, 0, 0, "{\"SoftwareOnly\": 0, \"ExternalSignal\": 1, \"Knob\": 2}"},
    {"outputVoltage.maximum", "Output Voltage/Maximum", BPCX | T(KPZ), F(p.maxv.MaxOutputVoltage), 2, 13},
    {"outputVoltage.hardwareVoltageMode", "Output Voltage/Hardware Voltage Mode", T(KPC), F(p.kpcio.VoltageRange), 2, 0, 0, "{\"75V\": 75, \"150V\": 150}", .nid = 60},
    {"slewRate.openLoop", "Slew Rate/Open Loop", BPCX, F(p.slew.OpenLoopSlewRate), 2, 10},
    {"slewRate.closedLoop", "Slew Rate/Closed Loop", BPCX, F(p.slew.ClosedLoopSlewRate), 2, 10},
    {"strainGauge.displayMode", "Strain Gauge/Display Mode", T(KPC), F(p.kpcio.StrainGaugeOption), 2, 0, 0, "{\"Position\": 0, \"Force\": 1}", .nid = 60},
    {"strainGauge.forceCalibration", "Strain Gauge/Force Calibration", T(KPC), F(p.kpcio.ForceSense), 2, 11, .nid = 60},
    {"joystick.presetPosition1", "Joystick/Preset Position 1", T(KPC), F(p.kpcmmi.PresetPosition1), 2, 1},
    {"joystick.presetPosition2", "Joystick/Preset Position 2", T(KPC), F(p.kpcmmi.PresetPosition2), 2, 1},
    {"joystick.positionStepSize", "Joystick/Position Step Size", T(KPC), F(p.kpcmmi.JoystickPositionStepSize), 2, 1},
    {"joystick.presetVoltage1", "Joystick/Preset Voltage 1", T(KPC), F(p.kpcmmi.PresetVoltage1), 2, 4},
    {"joystick.presetVoltage2", "Joystick/Preset Voltage 2", T(KPC), F(p.kpcmmi.PresetVoltage2), 2, 4},
    {"joystick.voltageStepSize", "Joystick/Voltage Step Size", T(KPC), F(p.kpcmmi.JoystickVoltageStepSize), 2, 4},
};
#define NSET (int)(sizeof S / sizeof *S)
_Static_assert(NSET <= MAXSET, "settings");

static int64_t sget(const Dev *d, const SettingDef *s)
{
    union { uint16_t u16; uint32_t u32; int32_t i32; } v;
    memcpy(&v, (const char *)d + s->off, abs(s->width));
    return s->width == 2 ? v.u16 : s->width == 4 ? (int64_t)v.u32 : v.i32;
}
static void sput(Dev *d, const SettingDef *s, int64_t x) { memcpy((char *)d + s->off, &x, abs(s->width)); } /* little-endian */

static void srange(const Dev *d, const SettingDef *s, int64_t *lo, int64_t *hi)
{
    int bits = abs(s->width) * 8;
    *lo = s->width < 0 ? -(1LL << (bits - 1)) : 0;
    *hi = s->width < 0 ? (1LL << (bits - 1)) - 1 : (1LL << bits) - 1;
    const ConnectedProductInfo *c = &d->cpi;
    double top = !has(d, MOT) ? -1 : s->scaleType == 1 ? (c->MaxPosition - c->MinPosition) * c->DistanceScaleFactor
               : s->scaleType == 2 ? c->MaxVelocity * c->VelocityScaleFactor : s->scaleType == 3 ? c->MaxAcceleration * c->AccelerationScaleFactor : -1;
    if (top >= 0 && llround(top) < *hi)
        *hi = llround(top), *lo = *lo < 0 ? -*hi : 0;
}

static int sallowed(const Dev *d, const SettingDef *s, int64_t v)
{
    int64_t lo, hi;
    if (s->discrete) {
        for (const char *p = s->discrete; (p = strchr(p, ':')); p++)
            if (strtoll(p + 1, NULL, 10) == v)
                return 1;
        return 0;
    }
    srange(d, s, &lo, &hi);
    return v >= lo && v <= hi;
}

static const SettingDef *sfind(const Dev *d, const char *name)
{
    for (int i = 0; name && i < NSET; i++)
        if (has(d, S[i].mask) && !strcmp(S[i].name, name))
            return &S[i];
    return NULL;
}

static void sfill(const Dev *d, const SettingDef *s, Setting *o)
{
    int64_t lo, hi;
    double f;
    uint16_t unit = 0;
    memset(o, 0, sizeof *o);
    o->IsValueSet = 1; /* ValueType 0: Int64 */
    o->CurrentValue.i = sget(d, s);
    o->ScaleType = s->scaleType;
    scale(d, s->scaleType, &unit, &f);
    o->UnitType = unit;
    copy(o->Name, 127, s->name);
    copy(o->DisplayName, 127, s->display);
    o->IsReadOnly = s->readOnly;
    o->HasDiscreteValues = s->discrete != NULL;
    if (!s->discrete) {
        srange(d, s, &lo, &hi);
        o->HasMinimum = o->HasMaximum = 1;
        o->MinimumValue.i = lo;
        o->MaximumValue.i = hi;
    }
}

/* ---- notifications ---- */
static void notify(Dev *d, int id, void *data)
{
    Notification n = {id, data};
    int was = delivering;
    delivering = 1;
    for (int i = 0; i < MAXH; i++)
        if (H[i].id && H[i].dev == d - D && H[i].notify)
            H[i].notify(&n, H[i].notifyData);
    delivering = was;
}

/* Announces every status item and setting whose value differs from the last one announced.
 * Calls made from inside a callback leave it to the next call, so a handler that reads the items
 * back while a continuous move runs cannot start an endless chain. */
static void sync(Dev *d, int quiet)
{
    int32_t ids[MAXSI];
    int changed[MAXSET], n = 0, m = 0;
    if (delivering && !quiet)
        return;
    for (int i = 0; i < NSI; i++)
        if (has(d, SI[i].mask) && status(d, SI[i].id) != d->snap[i])
            d->snap[i] = status(d, SI[i].id), ids[n++] = SI[i].id;
    for (int j = 0; j < NSET; j++)
        if (has(d, S[j].mask) && sget(d, &S[j]) != d->ssnap[j])
            d->ssnap[j] = sget(d, &S[j]), changed[m++] = j;
    if (quiet)
        return;
    if (n) {
        StatusItemChangedData data = {(uint16_t)n, ids};
        notify(d, 50, &data);
        if (has(d, PZA))
            notify(d, 36, NULL); /* PiezoStatusChanged: a piezo's status block holds its items */
    }
    for (int j = 0; j < m; j++) {
        char name[128] = {0};
        copy(name, 127, S[changed[j]].name);
        notify(d, 51, name);
    }
}

/* ---- motion ---- */
static double now(void)
{
    struct timespec t;
    clock_gettime(CLOCK_MONOTONIC, &t);
    return t.tv_sec + t.tv_nsec * 1e-9;
}

/* Moves to a target in device units, stopping at the ends of the axis' travel. */
static void go(Dev *d, double target)
{
    double lo = d->cpi.MinPosition * d->cpi.DistanceScaleFactor, hi = d->cpi.MaxPosition * d->cpi.DistanceScaleFactor;
    d->hit = target > hi ? 1 : target < lo ? -1 : 0;
    int32_t p = (int32_t)llround(target > hi ? hi : target < lo ? lo : target);
    d->enc += p - d->pos;
    d->pos = p;
}

/* Brings a continuous move up to now: device velocity units are per VelocityScaleFactor. */
static void tick(Dev *d)
{
    if (d->cont)
        go(d, d->pos0 + d->dir * (double)speed(d) * d->cpi.DistanceScaleFactor / d->cpi.VelocityScaleFactor * (now() - d->t0));
}

/* ---- devices ---- */
static Handle *handle(uint32_t h)
{
    for (int i = 0; h && i < MAXH; i++)
        if (H[i].id == h)
            return &H[i];
    return NULL;
}

static void info(const Dev *d, DeviceInfo *o)
{
    memset(o, 0, sizeof *o);
    o->DeviceType = d->type; /* Family 0 */
    copy(o->PartNumber, 8, d->k->part);
    copy(o->Device, 63, d->id);
    copy(o->Transport, 127, "Simulation");
    copy(o->ParentDevice, 63, d->parent);
    snprintf(o->DeviceTypeDescription, 256, d->ch ? "%s %s, channel %d (simulated)" : "%s %s (simulated)", d->k->part, d->k->desc, d->ch);
}

static void listChanged(const Dev *d, uint8_t change)
{
    DeviceInfo i;
    info(d, &i);
    for (int n = 0; n < 8; n++)
        if (listHandlers[n].fn)
            listHandlers[n].fn(change, &i, listHandlers[n].data);
}

static void setProduct(Dev *d, int i)
{
    ConnectedProductInfo *c = &d->cpi;
    memset(c->ProductName, 0, sizeof c->ProductName + sizeof c->PartNumber);
    copy(c->ProductName, 63, PRODUCTS[i].name);
    copy(c->PartNumber, 15, PRODUCTS[i].name);
    c->MovementType = PRODUCTS[i].rotational;
    c->UnitType = PRODUCTS[i].rotational ? 2 : 1; /* Degrees : Millimetres */
    c->MinPosition = 0;
    c->MaxPosition = PRODUCTS[i].travel;
    d->productSet = 1;
}

static int productFits(const Dev *d, int i)
{
    return has(d, PRODUCTS[i].mask) && (d->type != LTS || !strcmp(PRODUCTS[i].name, d->k->part));
}

/* Factory parameters, computed from the axis the device drives. */
static void defaults(Dev *d)
{
    const ConnectedProductInfo *c = &d->cpi;
    double s = c->DistanceScaleFactor;
    memset(&d->p, 0, sizeof d->p);
    if (has(d, MOT)) {
        d->p.vel = (VelocityParams){0, (uint32_t)(c->MaxAcceleration / 2 * s), (uint32_t)(c->MaxVelocity / 2 * s)};
        d->p.jog = (JogParams){2, (uint32_t)s, 0, d->p.vel.Acceleration, d->p.vel.MaxVelocity, 2};
        d->p.home = (HomeParams){2, 1, d->p.vel.MaxVelocity / 2, 0};
        d->p.lim = (LimitSwitchParams){2, 2, (int32_t)(c->MaxPosition * s), (int32_t)(c->MinPosition * s), 0};
        StageAxisParams *a = &d->p.axis;
        copy(a->PartNumber, 16, c->PartNumber);
        a->SerialNumber = d->serial, a->CountsPerUnit = (uint32_t)s, a->MaxPosition = (int32_t)(c->MaxPosition * s);
        a->MaxVelocity = (uint32_t)(c->MaxVelocity * s), a->MaxAcceleration = a->MaxDeceleration = (uint32_t)(c->MaxAcceleration * s);
    }
    if (has(d, PZA)) {
        d->p.maxv = (MaxOutputVoltageParams){750, 1500}; /* 0.1 V */
        d->p.kpcio.VoltageLimit = 2, d->p.kpcio.VoltageRange = 75;
        d->p.maxTravel = has(d, PZ) ? 200 : 0;          /* 0.1 um; 0: no strain gauge */
    }
}

static int newDevice(const Kind *k, uint8_t type, uint32_t serial, int ch)
{
    int i = 0;
    while (D[i].used) /* the caller made sure of a free slot */
        i++;
    Dev *d = &D[i];
    memset(d, 0, sizeof *d);
    d->used = 1, d->k = k, d->type = type, d->serial = serial, d->ch = ch;
    snprintf(d->id, sizeof d->id, ch ? "%u-%d" : "%u", serial, ch);
    if (ch)
        snprintf(d->parent, sizeof d->parent, "%u", serial);
    d->enabled = 2, d->pzmode = 1, d->calib = 3, d->mmilock = 2, d->ioTriggerArmed = 2;
    ConnectedProductInfo *c = &d->cpi;
    c->UnitType = 1;
    c->DistanceScaleFactor = c->VelocityScaleFactor = c->AccelerationScaleFactor = k->cpu;
    c->MaxPosition = k->travel, c->MaxVelocity = k->vmax, c->MaxAcceleration = k->amax;
    for (int p = 0; type == LTS && p < NPRODUCTS; p++)
        if (productFits(d, p))
            setProduct(d, p);
    defaults(d);
    d->saved = d->p;
    sync(d, 1);
    return i;
}

static int parseDescription(const char *desc, const Kind **k, uint32_t *serial)
{
    char part[16], digits[12];
    int n = 0;
    if (sscanf(desc, " %15s %11[0-9] %n", part, digits, &n) != 2 || desc[n])
        return SIMERR;
    unsigned long long s = strtoull(digits, NULL, 10);
    *k = NULL;
    for (size_t i = 0; i < sizeof KINDS / sizeof *KINDS; i++)
        if (!strcasecmp(KINDS[i].part, part))
            *k = &KINDS[i];
    *serial = (uint32_t)s;
    return *k && s && s <= UINT32_MAX ? OK : SIMERR;
}

/* Every device export starts with BEGIN(mask): a valid handle, a kind that has the export. */
static uint16_t enter(uint32_t h, uint32_t mask, Dev **dp)
{
    lock();
    Handle *x = handle(h);
    if (!x || x->dev < 0)
        return unlock(BADHANDLE);
    Dev *d = &D[x->dev];
    if (!has(d, mask))
        return unlock(NOTSUP);
    tick(d);
    *dp = d;
    return OK;
}
static uint16_t leave(Dev *d, uint16_t rc)
{
    sync(d, 0);
    return unlock(rc);
}
#define BEGIN(mask) Dev *d; uint16_t rc = enter(h, mask, &d); if (rc) return rc

/* ---- generic parameter blocks: keep what is set, hand it back, announce the change ---- */
static uint16_t pget(uint32_t h, uint32_t mask, size_t off, size_t n, unsigned key, unsigned keys, void *out)
{
    BEGIN(mask);
    if (key >= keys)
        rc = BADARG;
    else
        memcpy(out, (char *)d + off + key * n, n);
    return leave(d, rc);
}
static uint16_t pset(uint32_t h, uint32_t mask, size_t off, size_t n, unsigned key, unsigned keys, const void *in, int nid)
{
    BEGIN(mask);
    uint16_t k = key;
    if (key >= keys)
        rc = BADARG;
    else {
        memcpy((char *)d + off + key * n, in, n);
        notify(d, nid, &k); /* keyed blocks' notifications carry the key */
    }
    return leave(d, rc);
}
/* Get<Name>(handle, T*, wait) / Set<Name>(handle, T*) */
#define BLOCK(PFX, Name, Ty, f, mask, nid) \
    API TLMC_##PFX##Get##Name(uint32_t h, Ty *p, int64_t w) { return pget(h, mask, F(f), sizeof(Ty), 0, 1, p); } \
    API TLMC_##PFX##Set##Name(uint32_t h, Ty *p) { return pset(h, mask, F(f), sizeof(Ty), 0, 1, p, nid); }
/* Get<Name>(handle, key, T*, wait) / Set<Name>(handle, key, T*) */
#define KEYED(Name, Ty, f, mask, nid) \
    API TLMC_Get##Name(uint32_t h, uint16_t key, Ty *p, int64_t w) { return pget(h, mask, F(f), sizeof(Ty), key, NK, p); } \
    API TLMC_Set##Name(uint32_t h, uint16_t key, Ty *p) { return pset(h, mask, F(f), sizeof(Ty), key, NK, p, nid); }
/* Get<Name>(handle, T*, wait) / Set<Name>(handle, T) */
#define VALUE(PFX, Name, Ty, f, mask, nid) \
    API TLMC_##PFX##Get##Name(uint32_t h, Ty *p, int64_t w) { return pget(h, mask, F(f), sizeof(Ty), 0, 1, p); } \
    API TLMC_##PFX##Set##Name(uint32_t h, Ty v) { return pset(h, mask, F(f), sizeof(Ty), 0, 1, &v, nid); }

BLOCK(, VelocityParams, VelocityParams, p.vel, MOT, 49)
BLOCK(, JogParams, JogParams, p.jog, MOT, 15)
BLOCK(, HomeParams, HomeParams, p.home, MOT, 11)
BLOCK(, GeneralMoveParams, GeneralMoveParams, p.backlash, MOT, 9)
BLOCK(, MoveAbsoluteParams, MoveAbsoluteParams, p.absPos, MOT, 25)
BLOCK(, MoveRelativeParams, MoveRelativeParams, p.relDist, MOT, 26)
BLOCK(, LimitSwitchParams, LimitSwitchParams, p.lim, MOT, 23)
BLOCK(, PowerParams, PowerParams, p.power, STEP | KSTX, 40)
BLOCK(, StageAxisParams, StageAxisParams, p.axis, BL, 43)
BLOCK(, DcPidParams, DcPidParams, p.pid, T(KDC), 5)
BLOCK(, PotentiometerParams, PotentiometerParams, p.pot, T(LTS), 58)
BLOCK(, ButtonParams, ButtonParams, p.button, T(LTS), 57)
BLOCK(, JoystickParams, JoystickParams, p.joy, STEP | T(BBDC) | T(TBD), 16)
BLOCK(, KcubeMmiParams, KcubeMmiParams, p.kmmi, KCM, 19)
BLOCK(, KcubePositionTriggerParams, KcubePositionTriggerParams, p.kpos, KCM, 20)
BLOCK(, KcubeIoTriggerParams, KcubeIoTriggerParams, p.kio, KCM, 17)
BLOCK(, LcdDisplayParams, LcdDisplayParams, p.lcd, T(BBD), 21)
BLOCK(, LcdMoveParams, LcdMoveParams, p.lcdmove, T(BBDC), 22)
BLOCK(, IoTriggerParams, IoTriggerParams, p.iotrig, T(BBDC), 14)
BLOCK(, StepperLoopParams, StepperLoopParams, p.sloop, STEP, 53)
BLOCK(, MotorOutputParams, MotorOutputParams, p.mout, BL, 24)
BLOCK(, TrackSettleParams, TrackSettleParams, p.settle, BL, 45)
BLOCK(, ProfileModeParams, ProfileModeParams, p.prof, BL, 41)
BLOCK(, TriggerParamsForDcBrushless, TriggerParamsForDcBrushless, p.trigdcb, BL, 46)
BLOCK(, TriggerParamsForStepper, TriggerParamsForStepper, p.trigst, STEP, 55)
BLOCK(PZ_, KpcIoSettingsParams, KpcIoSettingsParams, p.kpcio, T(KPC), 60)
BLOCK(PZ_, KpcIoTriggerParams, KpcIoTriggerParams, p.kpctrig, T(KPC), 61)
BLOCK(PZ_, KpcMmiParams, KpcMmiParams, p.kpcmmi, T(KPC), 62)
BLOCK(PZ_, SlewRateParams, SlewRateParams, p.slew, BPCX, 35)
BLOCK(PZ_, PositionLoopParams, PZ_PositionLoopParams, p.pzloop, PZ, 34)
BLOCK(PZ_, OutputVoltageControlSourceParams, OutputVoltageControlSourceParams, p.vsrc, PZA, 30)
BLOCK(PZ_, OutputWaveformParams, OutputWaveformParams, p.wave, PZA, 31)
KEYED(CurrentLoopParams, CurrentLoopParams, p.cloop, BL, 4)
KEYED(PositionLoopParams, PositionLoopParams, p.ploop, BL, 39)
KEYED(IoConfigurationParams, IoConfigurationParams, p.ioconf, T(BBD), 12)
KEYED(AnalogMonitorConfigurationParams, AnalogMonitorConfigurationParams, p.amon, T(BBD), 0)
VALUE(, BowIndex, uint16_t, p.bow, STEP | KSTX, 3)
VALUE(, DigitalOutputStates, uint8_t, dout, ALL, 7)
VALUE(, KcubeMmiLockState, uint8_t, mmilock, KCM | T(KPC), 18)
VALUE(, AuxIoSoftwareStates, uint16_t, auxsw, T(BBD), 2)
VALUE(, PositionCounter, int32_t, pos, MOT, 38)
VALUE(, EncoderCounter, int32_t, enc, STEP | KSTX | T(LTS), 8)
VALUE(PZ_, MaxTravel, uint16_t, p.maxTravel, PZ, 28)

API TLMC_GetAuxIoPortMode(uint32_t h, uint16_t port, uint16_t *mode, int64_t w) { return pget(h, T(BBD), F(p.auxmode), 2, port, NK, mode); }
API TLMC_SetAuxIoPortMode(uint32_t h, uint16_t port, uint16_t mode) { return pset(h, T(BBD), F(p.auxmode), 2, port, NK, &mode, 1); }
API TLMC_GetIoPositionTriggerEnableState(uint32_t h, uint8_t *s, int64_t w) { return pget(h, T(BBDC), F(ioTriggerArmed), 1, 0, 1, s); }
API TLMC_SetIoPositionTriggerEnableState(uint32_t h, uint8_t s, int64_t w) { return pset(h, T(BBDC), F(ioTriggerArmed), 1, 0, 1, &s, 13); }
API TLMC_PZ_GetMaxOutputVoltageParams(uint32_t h, MaxOutputVoltageParams *p, int64_t w) { return pget(h, BPCX, F(p.maxv), sizeof *p, 0, 1, p); }
API TLMC_GetDigitalInputStates(uint32_t h, uint32_t *s, int64_t w) { return pget(h, T(BBD) | T(BSC), F(din), 4, 0, 1, s); }
API TLMC_GetAdcInputs(uint32_t h, AdcInputs *a, int64_t w) { return pget(h, STEP, F(adc), sizeof *a, 0, 1, a); }
API TLMC_GetRichResponse(uint32_t h, RichResponse *r) { return pget(h, CHAN, F(rich), sizeof *r, 0, 1, r); }

API TLMC_PZ_SetMaxOutputVoltage(uint32_t h, uint16_t v)
{
    BEGIN(BPCX);
    if (v > d->p.maxv.VoltageLimit)
        rc = BADARG;
    else
        d->p.maxv.MaxOutputVoltage = v, notify(d, 27, NULL);
    return leave(d, rc);
}

/* ---- system ---- */
API TLMC_Startup(const char *settings)
{
    lock();
    if (started)
        return unlock(ALREADY);
    started = 1;
    say(8, "Started up.");
    return unlock(OK);
}

/* Devices and open handles outlive a shutdown: windows may still close their devices after it. */
API TLMC_Shutdown(void)
{
    lock();
    started = 0;
    say(8, "Shut down.");
    return unlock(OK);
}

API TLMC_AddUserMessageToLog(const char *message)
{
    lock();
    say(1, "%s", message ? message : "");
    return unlock(OK);
}

API TLMC_RegisterLoggingHandler(LoggingHandler fn, uint16_t level, uint32_t filter, uintptr_t data)
{
    lock();
    for (int i = 0; i < 32; i++)
        if (!logHandlers[i].fn) {
            logHandlers[i].fn = fn, logHandlers[i].level = level, logHandlers[i].filter = filter, logHandlers[i].data = data;
            return unlock(OK);
        }
    return unlock(BADARG);
}

API TLMC_UnregisterLoggingHandler(LoggingHandler fn)
{
    lock();
    for (int i = 0; i < 32; i++)
        if (logHandlers[i].fn == fn) {
            logHandlers[i].fn = NULL;
            return unlock(OK);
        }
    return unlock(BADARG);
}

/* A new handler hears of the devices already there as Added, then of every change. */
API TLMC_RegisterDeviceListChangeHandler(DeviceListChangeHandler fn, uintptr_t data)
{
    lock();
    for (int n = 0; n < 8; n++)
        if (!listHandlers[n].fn) {
            listHandlers[n].fn = fn, listHandlers[n].data = data;
            for (int i = 0; i < MAXD; i++)
                if (D[i].used) {
                    DeviceInfo di;
                    info(&D[i], &di);
                    fn(0, &di, data);
                }
            return unlock(OK);
        }
    return unlock(BADARG);
}

API TLMC_UnregisterDeviceListChangeHandler(DeviceListChangeHandler fn)
{
    lock();
    for (int n = 0; n < 8; n++)
        if (listHandlers[n].fn == fn) {
            listHandlers[n].fn = NULL;
            return unlock(OK);
        }
    return unlock(BADARG);
}

API TLMC_CreateSimulation(const char *description)
{
    const Kind *k;
    uint32_t serial;
    lock();
    if (!started)
        return unlock(STARTREQ);
    if (parseDescription(description, &k, &serial))
        return unlock(SIMERR);
    int free = 0;
    for (int i = 0; i < MAXD; i++)
        if (!D[i].used)
            free++;
        else if (D[i].serial == serial)
            return unlock(SIMERR); /* a device with this serial number is there already */
    if (free < 1 + k->nch)
        return unlock(SIMERR);
    listChanged(&D[newDevice(k, k->type, serial, 0)], 0);
    for (int c = 1; c <= k->nch; c++)
        listChanged(&D[newDevice(k, k->chtype, serial, c)], 0);
    say(8, "Created the simulation %s %u.", k->part, serial);
    return unlock(OK);
}

API TLMC_RemoveSimulation(const char *description)
{
    const Kind *k;
    uint32_t serial;
    int found = 0;
    lock();
    if (parseDescription(description, &k, &serial))
        return unlock(SIMERR);
    for (int i = 0; i < MAXD; i++)
        if (D[i].used && D[i].serial == serial && D[i].k == k) {
            found = 1;
            listChanged(&D[i], 1);
            for (int j = 0; j < MAXH; j++)
                if (H[j].id && H[j].dev == i)
                    H[j].dev = -1; /* its handles now answer InvalidHandle, and Close */
            D[i].used = 0;
        }
    if (found)
        say(8, "Removed the simulation %s %u.", k->part, serial);
    return unlock(found ? OK : NOTFOUND);
}

API TLMC_GetDeviceListItemCount(uint16_t *count)
{
    lock();
    if (!started)
        return unlock(STARTREQ);
    *count = 0;
    for (int i = 0; i < MAXD; i++)
        *count += D[i].used;
    return unlock(OK);
}

API TLMC_GetDeviceListItems(uint16_t start, uint16_t n, DeviceInfo *out, uint16_t *copied)
{
    lock();
    if (!started)
        return unlock(STARTREQ);
    *copied = 0;
    for (int i = 0, index = 0; i < MAXD && *copied < n; i++)
        if (D[i].used && index++ >= start)
            info(&D[i], &out[(*copied)++]);
    return unlock(OK);
}

API TLMC_Open(const char *device, const char *transport, uint32_t modes, uint32_t *handleOut)
{
    lock();
    if (!started)
        return unlock(STARTREQ);
    int i = 0, slot = 0;
    while (i < MAXD && !(D[i].used && !strcmp(D[i].id, device)))
        i++;
    if (i == MAXD)
        return unlock(NOTFOUND);
    while (slot < MAXH && H[slot].id)
        slot++;
    if (slot == MAXH)
        return unlock(NOHANDLES);
    H[slot] = (Handle){nextHandle++, i};
    *handleOut = H[slot].id;
    D[i].disconnected = 0;
    say(8, "Opened %s.", D[i].id);
    return leave(&D[i], OK);
}

API TLMC_Close(uint32_t h)
{
    lock();
    Handle *x = handle(h);
    if (!x)
        return unlock(BADHANDLE);
    if (x->dev >= 0)
        say(8, "Closed %s.", D[x->dev].id);
    memset(x, 0, sizeof *x);
    return unlock(OK);
}

API TLMC_GetDeviceInfo(uint32_t h, DeviceInfo *o)
{
    BEGIN(ALL);
    info(d, o);
    return leave(d, rc);
}

API TLMC_GetHardwareInfo(uint32_t h, HardwareInfo *o, int64_t w)
{
    BEGIN(ALL);
    memset(o, 0, sizeof *o);
    o->SerialNumber = d->serial;
    copy(o->PartNumber, 8, d->k->part);
    o->Type = d->type;
    o->Firmware = (FirmwareVersion){0, 0, 1, 0};
    snprintf(o->Notes, sizeof o->Notes, "%s", d->k->desc);
    o->HardwareVersion = 1;
    o->NumChannels = d->k->nch && !d->ch ? d->k->nch : 1;
    return leave(d, rc);
}

API TLMC_GetFirmwareVersionInfo(uint32_t h, FirmwareVersion *device, FirmwareVersion *required)
{
    BEGIN(ALL);
    *device = *required = (FirmwareVersion){0, 0, 1, 0};
    return leave(d, rc);
}

__attribute__((visibility("default"))) uint8_t TLMC_GetSettingDisplayNamePathSeparator(void) { return '/'; }

/* ---- handlers per open handle ---- */
API TLMC_RegisterNotificationHandler(uint32_t h, NotificationHandler fn, uintptr_t data)
{
    BEGIN(ALL);
    Handle *x = handle(h);
    x->notify = fn, x->notifyData = data;
    return leave(d, rc);
}
API TLMC_UnregisterNotificationHandler(uint32_t h, NotificationHandler fn)
{
    BEGIN(ALL);
    Handle *x = handle(h);
    if (x->notify != fn)
        rc = BADARG;
    else
        x->notify = NULL;
    return leave(d, rc);
}
API TLMC_RegisterPacketHandler(uint32_t h, PacketHandler fn, uintptr_t data)
{
    BEGIN(ALL);
    Handle *x = handle(h);
    x->packet = fn, x->packetData = data;
    return leave(d, rc);
}
API TLMC_UnregisterPacketHandler(uint32_t h, PacketHandler fn)
{
    BEGIN(ALL);
    Handle *x = handle(h);
    if (x->packet != fn)
        rc = BADARG;
    else
        x->packet = NULL;
    return leave(d, rc);
}

/* The simulated device answers a packet by echoing it; its rich response tells of the answer. */
API TLMC_WritePacket(uint32_t h, const uint8_t *buffer, uint32_t count)
{
    BEGIN(ALL);
    say(4, "%s: %u bytes written, echoed back.", d->id, count);
    d->rich.MessageId = count >= 2 ? buffer[0] | buffer[1] << 8 : 0;
    d->rich.Code = 0;
    snprintf(d->rich.Notes, sizeof d->rich.Notes, "echoed %u bytes", count);
    for (int i = 0; i < MAXH; i++)
        if (H[i].id && H[i].dev == d - D && H[i].packet)
            H[i].packet(buffer, count, H[i].packetData);
    notify(d, 42, NULL);
    return leave(d, rc);
}

/* ---- device-wide operations ---- */
API TLMC_Identify(uint32_t h)
{
    BEGIN(CHAN);
    say(4, "%s: identify (the front panel flashes).", d->id);
    return leave(d, rc);
}

API TLMC_RackIdentify(uint32_t h, uint8_t channel)
{
    BEGIN(BASE);
    if (channel > d->k->nch)
        rc = BADARG;
    else
        say(4, "%s: identify channel %u (its front panel flashes).", d->id, channel);
    return leave(d, rc);
}

API TLMC_GetRackBayOccupiedState(uint32_t h, uint16_t bay, uint16_t *state, int64_t w)
{
    BEGIN(BASE);
    if (bay >= 12)
        rc = BADARG;
    else
        *state = bay < d->k->nch ? 1 : 2; /* Occupied : Empty */
    return leave(d, rc);
}

API TLMC_GetIoConfigurationNumberOfPortsSupported(uint32_t h, uint8_t *ports)
{
    BEGIN(T(BBD));
    *ports = NK - 2; /* IoPortNumber 1..3 */
    return leave(d, rc);
}

API TLMC_Disconnect(uint32_t h)
{
    BEGIN(ALL);
    d->disconnected = 1;
    say(4, "%s: disconnected.", d->id);
    return leave(d, rc);
}

static uint16_t flag(uint32_t h, uint32_t mask, size_t off, uint8_t value)
{
    BEGIN(mask);
    *((uint8_t *)d + off) = value;
    return leave(d, rc);
}
/* Requests and modes that change nothing a caller can read back: the device accepts them. A
 * status request needs no more, as the status is brought up to date, and changes announced, on
 * every call. */
static uint16_t accept(uint32_t h, uint32_t mask)
{
    BEGIN(mask);
    return leave(d, rc);
}
API TLMC_SendNoFlashProgramming(uint32_t h) { return accept(h, STEP); }
API TLMC_SendYesFlashProgramming(uint32_t h) { return accept(h, STEP); }
API TLMC_SetStatusMode(uint32_t h, int32_t mode) { return accept(h, CHAN); }
API TLMC_SetActuatorType(uint32_t h, uint16_t type) { return accept(h, T(BSC4C) | T(BSC14)); }
API TLMC_RequestStatus(uint32_t h, int64_t w) { return accept(h, CHAN); }

API TLMC_SetEndOfMoveMessagesMode(uint32_t h, uint8_t mode)
{
    BEGIN(MOT);
    if (mode != 1 && mode != 2) /* Enabled, Disabled */
        rc = BADARG;
    return leave(d, rc);
}

API TLMC_PersistParams(uint32_t h, uint16_t group)
{
    BEGIN(ALL);
    if (group != 0) /* ParameterGroupId.Unspecified: all of them */
        rc = BADARG;
    else
        d->saved = d->p;
    return leave(d, rc);
}

API TLMC_LoadParams(uint32_t h)
{
    BEGIN(ALL);
    d->p = d->saved;
    return leave(d, rc);
}

API TLMC_RestoreFactoryDefaults(uint32_t h)
{
    BEGIN(ALL);
    defaults(d);
    d->saved = d->p;
    return leave(d, rc);
}

/* ---- status ---- */
API TLMC_GetStatusItemCount(uint32_t h, uint16_t *count)
{
    BEGIN(CHAN);
    *count = 0;
    for (int i = 0; i < NSI; i++)
        *count += has(d, SI[i].mask);
    return leave(d, rc);
}

static void item(const Dev *d, int i, StatusItem *o)
{
    memset(o, 0, sizeof *o);
    o->Id = SI[i].id;
    o->ValueType = SI[i].isInt ? 0 : 1; /* Int64 : Bool */
    o->Value.i = status(d, SI[i].id);
}

API TLMC_GetStatusItems(uint32_t h, uint16_t start, uint16_t n, StatusItem *out, uint16_t *copied)
{
    BEGIN(CHAN);
    *copied = 0;
    for (int i = 0, index = 0; i < NSI && *copied < n; i++)
        if (has(d, SI[i].mask) && index++ >= start)
            item(d, i, &out[(*copied)++]);
    return leave(d, rc);
}

API TLMC_GetStatusItem(uint32_t h, uint16_t id, StatusItem *o)
{
    BEGIN(CHAN);
    rc = BADARG;
    for (int i = 0; i < NSI; i++)
        if (SI[i].id == id && has(d, SI[i].mask))
            item(d, i, o), rc = OK;
    return leave(d, rc);
}

API TLMC_GetUniversalStatusBits(uint32_t h, uint32_t *bits, int64_t w)
{
    BEGIN(MOT);
    *bits = statusBits(d, 0);
    return leave(d, rc);
}

API TLMC_GetUniversalStatus(uint32_t h, UniversalStatus *o, int64_t w)
{
    BEGIN(BL | T(KDC));
    int64_t v = status(d, 57);
    *o = (UniversalStatus){d->pos, (int16_t)(v > 32767 ? 32767 : v < -32768 ? -32768 : v), 0, statusBits(d, 0)};
    return leave(d, rc);
}

API TLMC_GetStepperStatus(uint32_t h, StepperStatus *o, int64_t w)
{
    BEGIN(STEP | KSTX | T(LTS));
    *o = (StepperStatus){d->pos, d->enc, statusBits(d, 1)};
    return leave(d, rc);
}

API TLMC_PZ_GetStatus(uint32_t h, PiezoStatus *o, int64_t w)
{
    BEGIN(PZA);
    *o = (PiezoStatus){d->volt, d->pzpos, statusBits(d, 2)};
    return leave(d, rc);
}

API TLMC_PZ_GetStatusBits(uint32_t h, uint32_t *bits, int64_t w)
{
    BEGIN(PZ);
    *bits = statusBits(d, 2);
    return leave(d, rc);
}

/* ---- enable, motion ---- */
API TLMC_GetEnableState(uint32_t h, uint8_t *state, int64_t w)
{
    BEGIN(CHAN);
    *state = d->enabled;
    return leave(d, rc);
}

API TLMC_SetEnableState(uint32_t h, uint8_t state, int64_t w)
{
    BEGIN(CHAN);
    if (state != 1 && state != 2)
        rc = BADARG;
    else if ((d->enabled = state) == 2)
        d->cont = 0, d->dir = 0, d->jog = 0; /* a disabled motor stops */
    return leave(d, rc);
}

API TLMC_Home(uint32_t h, int64_t w)
{
    BEGIN(MOT);
    d->cont = 0, d->dir = 0, d->homing = 1;
    sync(d, 0);
    d->enc -= d->pos;
    d->pos = 0, d->hit = 0, d->homing = 0, d->homed = 1;
    return leave(d, rc);
}

/* MoveMode 0 Absolute, 1 to the programmed position, 2 Relative, 3 by the programmed distance,
 * 4/5 continuous forward/reverse, 6/7 jog forward/reverse (continuous while jog mode is 1). */
API TLMC_Move(uint32_t h, uint8_t mode, int32_t param, int64_t w)
{
    BEGIN(MOT);
    if (mode > 7)
        rc = BADARG;
    else if (mode == 4 || mode == 5 || (mode >= 6 && d->p.jog.Mode == 1)) {
        d->cont = 1, d->jog = mode >= 6, d->dir = mode & 1 ? -1 : 1, d->pos0 = d->pos, d->t0 = now(), d->hit = 0;
        rc = w ? TIMEOUT : OK; /* it ends only with Stop, so no wait for its end is met */
    } else {
        double target = mode == 0 ? param : mode == 1 ? d->p.absPos : d->pos + (double)(mode == 2 ? param : mode == 3 ? d->p.relDist
                        : mode == 6 ? (double)d->p.jog.StepSize : -(double)d->p.jog.StepSize);
        d->cont = 0, d->jog = mode >= 6, d->dir = target > d->pos ? 1 : target < d->pos ? -1 : 0;
        sync(d, 0); /* the move starts... */
        go(d, target);
        d->dir = 0, d->jog = 0; /* ...and completes at once */
    }
    return leave(d, rc);
}

API TLMC_Stop(uint32_t h, uint8_t mode, int64_t w)
{
    BEGIN(MOT);
    if (mode != 1 && mode != 2) /* Immediate, Profiled */
        rc = BADARG;
    else
        d->cont = 0, d->dir = 0, d->jog = 0;
    return leave(d, rc);
}

/* ---- units ---- */
API TLMC_ConvertFromDeviceToPhysical(uint32_t h, uint16_t measure, int64_t value, double *physical, uint16_t *unit)
{
    BEGIN(CHAN);
    double s;
    if (!(rc = scale(d, measure, unit, &s)))
        *physical = value / s;
    return leave(d, rc);
}

API TLMC_ConvertFromPhysicalToDevice(uint32_t h, uint16_t measure, uint16_t unit, double physical, int64_t *value)
{
    BEGIN(CHAN);
    double s;
    uint16_t preferred;
    if (!(rc = scale(d, measure, &preferred, &s)))
        rc = unit && unit != preferred ? BADARG : (*value = llround(physical * s), OK);
    return leave(d, rc);
}

API TLMC_GetPreferredPhysicalUnit(uint32_t h, uint16_t measure, uint16_t *unit)
{
    BEGIN(CHAN);
    double s;
    rc = scale(d, measure, unit, &s);
    return leave(d, rc);
}

/* ---- connected product: piezo cubes drive whatever actuator is wired and have no list; the
 * strain-gauge cube still tells of the one it reads, unnamed ---- */
static uint16_t text(const char *s, uint8_t *buffer, uint32_t length, uint32_t *result)
{
    uint32_t n = strlen(s);
    *result = n;
    if (!buffer) /* first of the two calls: the length only */
        return OK;
    if (length <= n)
        return BADARG;
    memcpy(buffer, s, n + 1);
    return OK;
}

API TLMC_GetConnectedProductsSupported(uint32_t h, uint8_t *buffer, uint32_t length, uint32_t *result)
{
    BEGIN(MOT);
    char list[512] = "";
    for (int i = 0; i < NPRODUCTS; i++)
        if (productFits(d, i))
            strcat(strcat(list, *list ? "," : ""), PRODUCTS[i].name);
    rc = text(list, buffer, length, result);
    return leave(d, rc);
}

API TLMC_SetConnectedProduct(uint32_t h, const char *name)
{
    BEGIN(MOT);
    rc = PRODUNSUP;
    for (int i = 0; name && i < NPRODUCTS; i++)
        if (productFits(d, i) && !strcmp(PRODUCTS[i].name, name))
            setProduct(d, i), rc = OK;
    if (!rc)
        notify(d, 52, NULL);
    return leave(d, rc);
}

API TLMC_GetConnectedProductInfo(uint32_t h, ConnectedProductInfo *o)
{
    BEGIN(MOT | T(KPC));
    if (!d->productSet && has(d, MOT))
        rc = PRODNOTSET;
    else
        *o = d->cpi;
    return leave(d, rc);
}

API TLMC_SetConnectedProductInfo(uint32_t h, ConnectedProductInfo *in)
{
    BEGIN(MOT);
    if (!(in->DistanceScaleFactor > 0 && in->VelocityScaleFactor > 0 && in->AccelerationScaleFactor > 0 && in->MaxPosition > in->MinPosition))
        rc = BADARG;
    else
        d->cpi = *in, d->productSet = 1, notify(d, 52, NULL);
    return leave(d, rc);
}

/* ---- calibration of the integrated stage: 2 Active, 3 Inactive ---- */
static uint16_t calibrate(uint32_t h, uint8_t state)
{
    BEGIN(T(LTS));
    d->calib = state;
    notify(d, 59, NULL);
    return leave(d, rc);
}
API TLMC_ActivateCalibration(uint32_t h) { return calibrate(h, 2); }
API TLMC_DeactivateCalibration(uint32_t h) { return calibrate(h, 3); }
API TLMC_GetCalibrationState(uint32_t h, uint8_t *state) { return pget(h, T(LTS), F(calib), 1, 0, 1, state); }

/* ---- piezo: output voltage and position are fractions of full scale (32767); the plain
 * actuator's extension follows its voltage ---- */
static uint16_t drive(uint32_t h, int16_t v, int nid)
{
    BEGIN(PZ);
    if (v < 0)
        rc = BADARG;
    else
        d->volt = d->pzpos = v, notify(d, nid, NULL);
    return leave(d, rc);
}
API TLMC_PZ_SetOutputVoltage(uint32_t h, int16_t v) { return drive(h, v, 29); }
API TLMC_PZ_SetPosition(uint32_t h, int16_t p) { return drive(h, p, 32); }
API TLMC_PZ_GetOutputVoltage(uint32_t h, int16_t *v, int64_t w) { return pget(h, PZ, F(volt), 2, 0, 1, v); }
API TLMC_PZ_GetPosition(uint32_t h, int16_t *p, int64_t w) { return pget(h, PZ, F(pzpos), 2, 0, 1, p); }
API TLMC_PZ_GetPositionControlMode(uint32_t h, uint8_t *m, int64_t w) { return pget(h, PZ, F(pzmode), 1, 0, 1, m); }

API TLMC_PZ_SetPositionControlMode(uint32_t h, uint8_t mode, int64_t w)
{
    BEGIN(PZ);
    if (mode < 1 || mode > 4) /* OpenLoop, ClosedLoop, OpenLoopSmooth, ClosedLoopSmooth */
        rc = BADARG;
    else
        d->pzmode = mode, notify(d, 33, NULL);
    return leave(d, rc);
}

API TLMC_PZ_SetZero(uint32_t h, int64_t w)
{
    BEGIN(PZ);
    d->zeroing = 1;
    sync(d, 0);
    d->volt = d->pzpos = 0, d->zeroing = 0, d->zeroed = 1;
    return leave(d, rc);
}

API TLMC_PZ_SetOutputWaveformLookupTableSample(uint32_t h, OutputWaveformLookupTableSample *s)
{
    BEGIN(PZA);
    if (s->Index >= LUTN)
        rc = BADARG;
    return leave(d, rc);
}
API TLMC_PZ_StartOutputWaveform(uint32_t h) { return flag(h, PZA, F(waveform), 1); }
API TLMC_PZ_StopOutputWaveform(uint32_t h) { return flag(h, PZA, F(waveform), 0); }

/* ---- settings ---- */
/* A setting set is announced as SettingItemChanged when the call returns, and at once as a change
 * of its parameter block where that has a notification. */
static void sset(Dev *d, const SettingDef *s, int64_t x)
{
    sput(d, s, x);
    if (s->nid)
        notify(d, s->nid, NULL);
}

API TLMC_GetSettingCount(uint32_t h, uint16_t *count)
{
    BEGIN(ALL);
    *count = 0;
    for (int i = 0; i < NSET; i++)
        *count += has(d, S[i].mask);
    return leave(d, rc);
}

API TLMC_GetSettings(uint32_t h, uint16_t start, uint16_t n, Setting *out, uint16_t *copied)
{
    BEGIN(ALL);
    *copied = 0;
    for (int i = 0, index = 0; i < NSET && *copied < n; i++)
        if (has(d, S[i].mask) && index++ >= start)
            sfill(d, &S[i], &out[(*copied)++]);
    return leave(d, rc);
}

API TLMC_GetSetting(uint32_t h, const char *name, Setting *o, int64_t w)
{
    BEGIN(ALL);
    const SettingDef *s = sfind(d, name);
    if (!s)
        rc = BADARG;
    else
        sfill(d, s, o);
    return leave(d, rc);
}

API TLMC_SetSetting(uint32_t h, const char *name, Value *value)
{
    BEGIN(ALL);
    const SettingDef *s = sfind(d, name);
    int64_t v;
    memcpy(&v, value->b, 8);
    rc = !s ? BADARG : s->readOnly ? READONLY : !sallowed(d, s, v) ? BADARG : OK;
    if (!rc)
        sset(d, s, v);
    return leave(d, rc);
}

API TLMC_GetSettingDiscreteValues(uint32_t h, const char *name, uint8_t *buffer, uint32_t length, uint32_t *result)
{
    BEGIN(ALL);
    const SettingDef *s = sfind(d, name);
    rc = s && s->discrete ? text(s->discrete, buffer, length, result) : BADARG;
    return leave(d, rc);
}

/* Format 1: {"name": value, ...}; format 0: name, value, name, value */
API TLMC_GetSettingsAsString(uint32_t h, uint8_t *buffer, uint32_t length, uint32_t *result, uint8_t format, uint8_t readOnly)
{
    BEGIN(ALL);
    char out[4096];
    int n = snprintf(out, sizeof out, "%s", format ? "{" : "");
    for (int i = 0; i < NSET; i++)
        if (has(d, S[i].mask) && (readOnly || !S[i].readOnly))
            n += snprintf(out + n, sizeof out - n, format ? "%s\"%s\": %lld" : "%s%s, %lld", n > 1 ? ", " : "", S[i].name, (long long)sget(d, &S[i]));
    snprintf(out + n, sizeof out - n, "%s", format ? "}" : "");
    rc = text(out, buffer, length, result);
    return leave(d, rc);
}

/* Reads either format back: names and values alternate once braces, quotes and colons are
 * separators too. Nothing is applied unless every item is known and allowed; a read-only item
 * may only repeat its value. */
API TLMC_SetSettingsFromString(uint32_t h, const char *settings)
{
    BEGIN(ALL);
    char buf[4096], *tok[256], *save, *end;
    int n = 0;
    if (!settings || strlen(settings) >= sizeof buf)
        return leave(d, BADARG);
    strcpy(buf, settings);
    for (char *t = strtok_r(buf, ",:{}\" \t\r\n", &save); t && n < 256; t = strtok_r(NULL, ",:{}\" \t\r\n", &save))
        tok[n++] = t;
    if (n % 2)
        return leave(d, BADARG);
    for (int pass = 0; pass < 2 && !rc; pass++)
        for (int i = 0; i < n && !rc; i += 2) {
            const SettingDef *s = sfind(d, tok[i]);
            int64_t v = strtoll(tok[i + 1], &end, 10);
            if (!s || *end || !sallowed(d, s, v))
                rc = BADARG;
            else if (s->readOnly && v != sget(d, s))
                rc = READONLY;
            else if (pass && !s->readOnly)
                sset(d, s, v);
        }
    return leave(d, rc);
}
