/*
 * Stand-in for the Windows service-control part of advapi32.dll that the HDD SMART service (005)
 * calls through DllImport: SetServiceStatus. Under Mono no service control manager receives the
 * report, so this keeps the last status reported for each service handle (readable with
 * GetReportedServiceState) and accepts the report as the manager would.
 */
#include <stdint.h>
#include <stddef.h>
#include <pthread.h>

typedef struct ServiceStatus
{
    int32_t dwServiceType;
    int32_t dwCurrentState;
    int32_t dwControlsAccepted;
    int32_t dwWin32ExitCode;
    int32_t dwServiceSpecificExitCode;
    int32_t dwCheckPoint;
    int32_t dwWaitHint;
} ServiceStatus;

#define MAX_SERVICES 16

static void *handles[MAX_SERVICES];
static ServiceStatus states[MAX_SERVICES];
static pthread_mutex_t lock = PTHREAD_MUTEX_INITIALIZER;

/* BOOL SetServiceStatus(SERVICE_STATUS_HANDLE, LPSERVICE_STATUS): 1 when the status is kept, 0 when the table is full or no status is given. */
int32_t SetServiceStatus(void *handle, const ServiceStatus *status)
{
    int32_t result = 0;
    if (status == NULL)
    {
        return 0;
    }
    pthread_mutex_lock(&lock);
    for (int i = 0; i < MAX_SERVICES; i++)
    {
        if (handles[i] == handle || handles[i] == NULL)
        {
            handles[i] = handle;
            states[i] = *status;
            result = 1;
            break;
        }
    }
    pthread_mutex_unlock(&lock);
    return result;
}

/* The state last reported for a handle (0 when none was reported). */
int32_t GetReportedServiceState(void *handle)
{
    int32_t state = 0;
    pthread_mutex_lock(&lock);
    for (int i = 0; i < MAX_SERVICES && handles[i] != NULL; i++)
    {
        if (handles[i] == handle)
        {
            state = states[i].dwCurrentState;
            break;
        }
    }
    pthread_mutex_unlock(&lock);
    return state;
}
