/*
 * Stand-in for the native SDK of the network 8000 series biometric terminals, which cannot be
 * had. It is built as libBio8000Sdk.so, the library that Bio8000SDK (005_Bio) declares, and
 * behaves as the SDK does on a network without terminals: a UDP search answers with no terminal,
 * a connect attempt ends in a connect-failure event, and every request to a connected terminal
 * fails because none is connected. Events are handed out by CChex_Update from a queue.
 */
#include <pthread.h>
#include <stdint.h>
#include <stdlib.h>
#include <string.h>

/* Event types, as Bio8000SDK.MsgType numbers them. */
#define CCHEX_RET_CLINECT_CONNECT_FAIL_TYPE 3
#define CCHEX_RET_UDP_SEARCH_DEV_TYPE 8

/* Size of CCHEX_UDP_SEARCH_ALL_STRU_EXT_INF: DevNum and 64 entries of 170 bytes. */
#define UDP_SEARCH_ALL_SIZE (4 + 64 * 170)
#define ADDR_SIZE 24

typedef struct event {
    int type;
    int dev_idx;
    int size;
    unsigned char *data;
    struct event *next;
} event;

typedef struct sdk {
    pthread_mutex_t lock;
    event *head;
    event *tail;
} sdk;

static void push_event(sdk *s, int type, int dev_idx, const void *data, int size)
{
    event *e = calloc(1, sizeof(event));
    if (!e) return;
    e->type = type;
    e->dev_idx = dev_idx;
    e->size = size;
    e->data = calloc(1, size);
    if (data) memcpy(e->data, data, size);
    pthread_mutex_lock(&s->lock);
    if (s->tail) s->tail->next = e; else s->head = e;
    s->tail = e;
    pthread_mutex_unlock(&s->lock);
}

void CChex_Init(void) {}

void *CChex_Start(void)
{
    sdk *s = calloc(1, sizeof(sdk));
    if (s) pthread_mutex_init(&s->lock, NULL);
    return s;
}

/* The handle itself stays allocated: a listener may still be polling it while it stops. */
void CChex_Stop(void *h)
{
    sdk *s = h;
    if (!s) return;
    pthread_mutex_lock(&s->lock);
    while (s->head) {
        event *e = s->head;
        s->head = e->next;
        free(e->data);
        free(e);
    }
    s->tail = NULL;
    pthread_mutex_unlock(&s->lock);
}

int CChex_SetSdkConfig(void *h, int record_flag, int log_file, int debug_flag) { return h ? 0 : -1; }

/* Hands out the oldest event: 0 when none waits, minus its size when buff is too small. */
int CChex_Update(void *h, int *dev_idx, int *type, void *buff, int len)
{
    sdk *s = h;
    int size;
    if (!s) return 0;
    pthread_mutex_lock(&s->lock);
    event *e = s->head;
    if (!e) {
        pthread_mutex_unlock(&s->lock);
        return 0;
    }
    if (e->size > len) {
        pthread_mutex_unlock(&s->lock);
        return -e->size;
    }
    s->head = e->next;
    if (!s->head) s->tail = NULL;
    pthread_mutex_unlock(&s->lock);
    memcpy(buff, e->data, e->size);
    *dev_idx = e->dev_idx;
    *type = e->type;
    size = e->size;
    free(e->data);
    free(e);
    return size;
}

/* No terminal answers at any address: the attempt ends in a connect-failure event. */
int CCHex_ClientConnect(void *h, const unsigned char *ip, int port)
{
    unsigned char addr[ADDR_SIZE] = {0};
    if (!h) return -1;
    push_event(h, CCHEX_RET_CLINECT_CONNECT_FAIL_TYPE, -1, addr, ADDR_SIZE);
    return 0;
}

/* The search goes out and no terminal answers: the result holds no device. */
int CCHex_Udp_Search_Dev(void *h)
{
    if (!h) return -1;
    push_event(h, CCHEX_RET_UDP_SEARCH_DEV_TYPE, -1, NULL, UDP_SEARCH_ALL_SIZE);
    return 0;
}

/* The settings go out by UDP; with no terminal to take them, no answer comes. */
int CCHex_Udp_Set_Dev_Config(void *h, void *config) { return h ? 0 : -1; }

/* No terminal is ever connected, so no machine id has a connection index. */
int CChex_Find_DevIdx_By_MachineId(void *h, uint32_t machine_id) { return -1; }

/* Requests to a connected terminal: there is none. */
int CCHex_ClientDisconnect(void *h, int dev_idx) { return -1; }
int CChex_RebootDevice(void *h, int dev_idx) { return -1; }
int CChex_InitSystem(void *h, int dev_idx) { return -1; }
int CChex_InitUserArea(void *h, int dev_idx) { return -1; }
int CChex_SetTime(void *h, int dev_idx, int y, int mo, int d, int hr, int mi, int s) { return -1; }
int CChex_SetBasicConfigInfo(void *h, int dev_idx, void *config) { return -1; }
int CChex_SetBasicConfigInfo2(void *h, int dev_idx, void *config) { return -1; }
int CChex_GetOnePersonInfo(void *h, int dev_idx, void *person) { return -1; }
int CChex_ModifyPersonInfo(void *h, int dev_idx, void *person, unsigned char count) { return -1; }
int CChex_DeletePersonInfo(void *h, int dev_idx, void *person) { return -1; }
int CChex_UploadFingerPrint(void *h, int dev_idx, const unsigned char *employee_id, unsigned char finger_idx, const unsigned char *data, int len) { return -1; }
int CCHex_AddFingerprintOnline(void *h, int dev_idx, void *param) { return -1; }
