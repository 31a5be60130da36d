/*
 * Stand-in for MedioSTX.dll, the native library of the handheld's ISO 15693 RFID reader, loaded
 * by Mono for 018 S00xReader's DllImport("MedioSTX.dll") as libMedioSTX.so. Only the calls of
 * RfidReader are here: open, close, RF on/off and the inventory.
 * The tag "in front of the reader" is the 16 hex digit id (as RfidReader shows it, e.g.
 * E0040100A1B2C3D4) written in the file named by the environment variable MEDIOSTX_TAG
 * (default /tmp/MedioSTX.tag); no file, or no id in it, is no tag.
 * Build: build.sh (run by stubs/Stubs.csproj).
 */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

#ifdef __cplusplus
extern "C" {
#endif

#define S00X_ARRAY 64
#define NO_ERROR 0
#define ERROR_NOTHING_RECEIVED -3
#define NO_TAG 0x01
#define RF_OFF 0x88

static int ouvert = 0;
static int rf = 0;

int MSTX_Open(int iPort, int iBaud, int iMode)
{
    ouvert = 1;
    return 1;
}

int MSTX_Close(void)
{
    int etait = ouvert;
    ouvert = rf = 0;
    return etait;
}

static int metRf(int actif, unsigned char *cmdStatus)
{
    if (!ouvert)
        return ERROR_NOTHING_RECEIVED;
    rf = actif;
    *cmdStatus = 0;
    return NO_ERROR;
}

int S00X_RfOn(unsigned char *cmdStatus) { return metRf(1, cmdStatus); }

int S00X_RfOff(unsigned char *cmdStatus) { return metRf(0, cmdStatus); }

/* Reads the id of the tag in the field; returns 0 when there is none. */
static int litTag(unsigned long long *id)
{
    const char *chemin = getenv("MEDIOSTX_TAG");
    FILE *f = fopen(chemin ? chemin : "/tmp/MedioSTX.tag", "r");
    int lu;
    if (f == NULL)
        return 0;
    lu = fscanf(f, " %16llx", id);
    fclose(f);
    return lu == 1;
}

/* One 64-byte block per slot: slot status, response flags, DSFID, then the 8-byte UID, lowest byte first. */
int S00X_InventoryISO15693(int slots1, int afif, unsigned char afi, unsigned char maskLen, unsigned char *mask,
                           unsigned char *nbBlocks, unsigned char *blockLens, unsigned char *blocks, unsigned char *cmdStatus)
{
    int nbSlots = slots1 ? 1 : 16, i;
    unsigned long long id;
    if (!ouvert)
        return ERROR_NOTHING_RECEIVED;
    *cmdStatus = 0;
    if (!rf)
    {
        *cmdStatus = RF_OFF;
        return NO_ERROR;
    }
    memset(blocks, 0, nbSlots * S00X_ARRAY);
    for (i = 0; i < nbSlots; i++)
    {
        blocks[i * S00X_ARRAY] = NO_TAG;
        blockLens[i] = 1;
    }
    *nbBlocks = (unsigned char)nbSlots;
    if (litTag(&id))
    {
        int slot = slots1 ? 0 : (int)(id & 0x0F);
        blocks[slot * S00X_ARRAY] = 0;
        blockLens[slot] = 11;
        for (i = 0; i < 8; i++)
            blocks[slot * S00X_ARRAY + 3 + i] = (unsigned char)(id >> (8 * i));
    }
    return NO_ERROR;
}

#ifdef __cplusplus
}
#endif
