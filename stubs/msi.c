/* Stand-in for the Windows installer's msi.dll function MsiGetProductInfo, which
 * KeyCheck.getCustomerInfoStr calls to read the licence details. The installer's product store,
 * where the licence lives, does not exist here, so every product is unknown and every value
 * empty: the licence check always fails. Built as libmsi.so beside wsdlIT.exe. */
#include <stddef.h>

#define ERROR_UNKNOWN_PRODUCT 1605

int MsiGetProductInfo(const char *product, const char *property, char *valueBuf, int *length)
{
    if (valueBuf != NULL && length != NULL && *length > 0)
        valueBuf[0] = '\0';
    if (length != NULL)
        *length = 0;
    return ERROR_UNKNOWN_PRODUCT;
}
